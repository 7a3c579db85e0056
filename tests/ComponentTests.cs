/*
 * Checks two level 1 components: a pyramid scaler that shrinks while something is inside it and
 * grows back afterwards, and a mini camera whose Animator bool flips on each click.
 */
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
    [Fact]
    public void PyramidShrinksWhileSomethingStaysInsideDownToATenthAndGrowsBack()
    {
        Play(1);
        Transform pyramid = Find<peramidScale>().transform;
        Run("enter Pyramid", "wait 1");
        // The asserted values imply 0.2 per second: 1 − 0.2 = 0.8 after one second, a floor of
        // exactly 0.1, and 0.1 + 0.2 = 0.3 one second after exit.
        Assert.Equal(0.8f, pyramid.localScale.z, 2);
        Run("wait 4");
        Assert.Equal(0.1f, pyramid.localScale.x);
        Run("exit Pyramid", "wait 1");
        Assert.Equal(0.3f, pyramid.localScale.y, 2);
        Run("wait 4");
        Assert.Equal(1f, pyramid.localScale.z);
    }

    [Fact]
    public void MiniCamFlipsTheAnimatorBoolOnEachCall()
    {
        Play(1);
        Animator camera = Find<miniCamScript>().GetComponent<Animator>();
        Run("click miniCamScript.MiniCam");
        Assert.True(camera.GetBool("ispress"));
        Run("click miniCamScript.MiniCam");
        Assert.False(camera.GetBool("ispress"));
    }
}
