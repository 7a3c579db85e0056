using UnityEngine;
using Xunit;

public class SampleSessionTest : GameTest
{
    /// <summary>The README's session: level 1 from the menu to the complete panel.</summary>
    [Fact]
    public void Level1FromTheMenuToTheCompletePanel()
    {
        Run("click MenuHandler._Play", "wait 1", "click MenuHandler.OnLevel 1", "wait 1.5", "show");
        Assert.Contains("Information_panel", Printed);
        Assert.Contains("PILOT YOUR DRONE AND ENTER THE BUILDING", Printed);
        Run("click GameHandler.OnCancel_info", "wait 3", "show");
        Assert.Contains("text _timer_text: \"02:55\"", Printed);
        Run("enter Goal1", "wait 7", "show");
        // About 175.9 s left and health 100: (int)(2 x 175.9) = 351, + 2 x 100 + 500.
        Assert.Contains("text TotalCal: \"1051\"", Printed);
        Assert.Contains("LevelCompletePanel", Printed);
        Assert.Equal(1051, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelUnlock"));
    }
}
