/// <summary>
/// The per-level goal script that GameHandler.LevelHandler enables for its levels.
/// </summary>
public class Level9 : LevelGoal
{
}
