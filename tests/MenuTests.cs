/*
 * Checks the menu scene through typed actions. A tap plays one of two grandpa sounds and sets one
 * of the dede Animator's bools 1 to 8. The link buttons print what they open, play loads the
 * Robber scene, and the ad stub reports an ad as the menu starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void TapPlaysAGrandpaSoundAndOneBoolThatAFrameWithoutTapClears()
    {
        var output = Start("click");
        var dede = Get<Animator>("dede");
        Assert.Matches("sound: ses[12]", output);
        Assert.Single(Enumerable.Range(1, 8), b => dede.GetBool(b.ToString()));
        // A frame with no tap clears every one of the eight bools.
        Then("wait 0");
        Assert.DoesNotContain(Enumerable.Range(1, 8), b => dede.GetBool(b.ToString()));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        var output = Start("press facebook", "press allgames");
        Assert.Contains("opened: https://www.facebook.com/examplestudio", output);
        Assert.Contains("opened: market://search?q=pub:ExampleStudio", output);
    }

    [Fact]
    public void PlayLoadsTheRobberScene()
    {
        Start("press play");
        Assert.Equal("Robber", Engine.scene);
        Assert.NotNull(GameObject.Find("Robbert"));
    }

    [Fact]
    public void AnAdShowsWhenTheMenuStarts()
    {
        Assert.Contains("ad shown", Start());
    }
}
