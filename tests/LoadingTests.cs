/*
 * Checks that choosing a level saves its number under the level pref and reaches Gameplay after a
 * short stay in the Loading scene.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
    [Fact]
    public void OnLevelStoresTheLevelAndLoadsGameplayThroughLoading()
    {
        Run("click MenuHandler.OnLevel 5", "wait 0.02");
        Assert.Equal("Loading", Engine.SceneName);
        Run("wait 0.02");
        Assert.Equal("Gameplay", Engine.SceneName);
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
    }
}
