/*
 * Checks the goals a level of the Robber scene shows and how they are met, through Game's typed
 * actions, PlayerPrefs, the UI texts and the menu Animator's bools. Most tests start in the menu,
 * write chosen goals into PlayerPrefs, then press play, so the scene loads those goals instead of
 * drawn ones. A kill and the pickup of its dropped money together set Bitti, and each step relies
 * on the engine state the step before it left.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Sprite names are read as icons[atama - 1] + "_icon", so atama 1 gives Father_icon and 12
    /// gives Female1_icon; the order must match the game's numbering.
    /// </summary>
    static readonly string[] icons = { "Father", "Reader", "Security1", "Salesman", "Grand", "Modher", "Male4", "Male3", "Male1", "Janitor", "Female2", "Female1" };

    /// <summary>
    /// Starts the next level with the goals to kill one Father (and in the double view one Reader)
    /// and make 200, of which money is made already.
    /// </summary>
    static Animator Goals(int view, int money)
    {
        Start();
        // 1 gives the single view and 2 the double view, where the second target must also die.
        PlayerPrefs.SetInt("tekmiciftmi", view);
        // Father and Reader differ, so the second target is not drawn again.
        PlayerPrefs.SetInt("atama", 1);
        PlayerPrefs.SetInt("atama2", 2);
        PlayerPrefs.SetInt("vurmasayisi", 1);
        PlayerPrefs.SetInt("vurmasayisi2", 1);
        PlayerPrefs.SetInt("toplanacakpara", 200);
        // Set after Start, because Start resets the in-game money to zero.
        para.oyunicipara = money;
        Then("press play");
        return Get<Animator>("menu");
    }

    [Fact]
    public void FirstLevelShowsTheSingleViewWithTwoDifferentTargetsAndItsGoals()
    {
        Start("press play", "wait 0.1");
        int atama = PlayerPrefs.GetInt("atama"), atama2 = PlayerPrefs.GetInt("atama2");
        Assert.True(GameObject.Find("tekgorunum") != null && GameObject.Find("ciftgorunum") == null);
        Assert.InRange(atama, 1, 12);
        Assert.InRange(atama2, 1, 12);
        Assert.NotEqual(atama, atama2);
        Assert.Equal(icons[atama - 1] + "_icon", Get<Image>("target1").sprite.name);
        Assert.InRange(int.Parse(Get<Text>("vurmasayisigoster").text), 1, 2);
        Assert.InRange(int.Parse(Get<Text>("toplanacakparagoster").text), 200, 499);
        Assert.Equal("0", Get<Text>("oyunicipara").text);
        Assert.Equal("0", Get<Text>("levelgoster").text);
    }

    [Fact]
    public void SecondTargetIsDrawnAgainWhileItEqualsTheFirst()
    {
        Start();
        PlayerPrefs.SetInt("atama", 5);
        PlayerPrefs.SetInt("atama2", 5);
        // With both at 5, the check fails unless the game draws atama2 again.
        Then("press play", "wait 1");
        Assert.NotEqual(5, PlayerPrefs.GetInt("atama2"));
    }

    [Fact]
    public void KillsThenMoneyCompleteTheLevelWithTicksBittiTheFinalSoundAndTheNextLevel()
    {
        // 190 plus a drop of at least 10 reaches 200, so the money goal is met only on pickup and
        // Bitti stays false until then.
        var menu = Goals(1, 190);
        Kill(0);
        Assert.NotNull(GameObject.Find("tekgorunum/target1tamamlandi"));
        Assert.False(menu.GetBool("Bitti"));
        var drop = GameObject.Find("para(Clone)").transform.position;
        var output = Then($"walk {drop.x} {drop.z}");
        Assert.NotNull(GameObject.Find("tekgorunum/paratamamlandi"));
        Assert.True(menu.GetBool("Bitti"));
        Assert.Contains("sound: finalses", output);
        // Finishing raises the saved Level from 0 to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void MoneyGoalCountsOnlyAfterAKill()
    {
        var menu = Goals(1, 200);
        // 200 is already made, but with no kill yet the money goal still stays unmet.
        Then("wait 0.1");
        Assert.Null(GameObject.Find("paratamamlandi"));
        Kill(0);
        Assert.True(menu.GetBool("Bitti"));
    }

    [Fact]
    public void DoubleViewAlsoNeedsTheSecondTarget()
    {
        var menu = Goals(2, 200);
        Kill(0);
        Assert.False(menu.GetBool("Bitti"));
        // Walks to the character at x 3, the second target.
        Kill(3);
        Assert.True(menu.GetBool("Bitti"));
    }

    [Fact]
    public void MenuExitButtonSwitchesTheMenu()
    {
        Start("press play", "press menuexitbutton");
        Assert.False(Get<Animator>("menu").GetBool("Menu"));
        Then("press menuexitbutton");
        Assert.True(Get<Animator>("menu").GetBool("Menu"));
    }

    [Fact]
    public void NextLevelDrawsNewGoalsResetsTheMoneyAndLoadsTheMenu()
    {
        Start("press play");
        para.oyunicipara = 30;
        Then("press nextlevelbutton");
        Assert.Equal("Menu", Engine.scene);
        Assert.Equal(0, para.oyunicipara);
        Assert.InRange(PlayerPrefs.GetInt("tekmiciftmi"), 1, 2);
        Assert.InRange(PlayerPrefs.GetInt("atama"), 1, 12);
        Assert.InRange(PlayerPrefs.GetInt("toplanacakpara"), 200, 499);
        Assert.InRange(PlayerPrefs.GetInt("vurmasayisi"), 1, 2);
        Then("press play");
        Assert.Equal("0", Get<Text>("oyunicipara").text);
    }
}
