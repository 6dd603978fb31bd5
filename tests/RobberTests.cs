/*
 * Drives the Robber scene and checks weapons, clothes, attacks and what happens to a hit
 * character. The butoncontrol on "controls" holds the five weapons; a weapon button picks which
 * one is active and which sprite the vurus button shows. Pressing vurus beside a character opens
 * the weapon's collider, sets one of the player's vur bools and lowers the character's can, which
 * drops money at zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RobberTests
{
    /// <summary>
    /// Passes only when exactly one of the five weapons is active, it is chosen, and the vurus
    /// button's override sprite carries the weapon's name.
    /// </summary>
    static void AssertOnlyActive(GameObject chosen)
    {
        var control = Get<butoncontrol>("controls");
        var weapons = new[] { control.bicak, control.sopa, control.civilisopa, control.balta, control.balyoz };
        Assert.Equal(new[] { chosen }, weapons.Where(w => w.activeSelf));
        Assert.Equal(chosen.name, Get<Button>("vurus").image.overrideSprite.name);
    }

    [Fact]
    public void ChosenWeaponAloneIsActiveAndShownAndAValueOutside0To4KeepsIt()
    {
        Start("press play", "press sopabuton");
        PlayerPrefs.SetInt("GenelPara", 7);
        // 5 lies outside 0 to 4, so after a frame sopa, the weapon picked by the button, stays
        // chosen, while GenelPara 7 appears in its text.
        PlayerPrefs.SetInt("silahlar", 5);
        Then("wait 0");
        AssertOnlyActive(Get<butoncontrol>("controls").sopa);
        Assert.Equal("7", Get<Text>("GenelPara").text);
        Then("press balyozbutton");
        AssertOnlyActive(Get<butoncontrol>("controls").balyoz);
    }

    [Fact]
    public void ClothesSwitchOffAndOn()
    {
        Start("press play");
        var outerwear = Get<Renderer>("Robbert/Old_man_low_1/Outerwear");
        var pants = Get<Renderer>("Robbert/Old_man_low_1/PantsLow");
        Then("press giysi1", "press giysi2");
        Assert.False(outerwear.enabled || pants.enabled);
        Then("press giysi1", "press giysi2");
        Assert.True(outerwear.enabled && pants.enabled);
    }

    [Fact]
    public void AttackOpensTheCollidersForTwoSecondsSwingsAndDamagesTheCharacterInView()
    {
        Start("press play", "walk 0 8", "press vurus");
        var collider = Get<butoncontrol>("controls").bicak.GetComponent<BoxCollider>();
        var player = Get<Animator>("Robbert");
        Assert.True(collider.enabled);
        Assert.Single(Enumerable.Range(1, 8), b => player.GetBool("vur" + b));
        // A single press leaves Father2's can at 90.
        Assert.Equal(90, Get<DamageManager>("Father2").can);
        // After two seconds the collider closes; vurusiptal clears the swing bools.
        Then("wait 2", "press vurusiptal");
        Assert.False(collider.enabled);
        Assert.DoesNotContain(Enumerable.Range(1, 8), b => player.GetBool("vur" + b));
    }

    [Fact]
    public void WeaponTouchSetsHitAndBloodAndAnythingElseClearsThem()
    {
        Assert.Contains("There is something in front of the object!", Start("press play", "click"));
        var output = Then("walk 0 8", "press vurus");
        var father = Get<DamageManager>("Father2");
        Assert.True(father.GetComponent<Animator>().GetBool("vurdular") && father.blood.activeSelf);
        Assert.Contains("sound: dedevurdugunda", output);
        Assert.Contains("log: VURDUM Father", output);
        // Stepping on to z 9.6 brings something other than the weapon into touch, which clears
        // vurdular and the blood.
        Then("walk 0 9.6");
        Assert.False(father.GetComponent<Animator>().GetBool("vurdular") || father.blood.activeSelf);
    }

    [Fact]
    public void HitCharacterStopsAndTurnsAndDiesOnceAtZero()
    {
        Start("press play", "walk 0 8", "press vurus", "wait 1");
        var father = GameObject.Find("Father2");
        var stand = father.transform.position;
        Assert.False(father.GetComponent<WaypointMover>().enabled);
        // A forward z below -0.9 means the character faces almost straight along negative z.
        Assert.True((father.transform.rotation * Vector3.forward).z < -0.9f);
        var output = Kill(0);
        Then("wait 1");
        Assert.True(father.GetComponent<Animator>().GetBool("oldu"));
        Assert.All(father.GetComponents<CapsuleCollider>(), c => Assert.False(c.enabled));
        Assert.Contains("sound: dedeoldurdugunde", output);
        Assert.True(levelmanager.ok);
        Assert.Equal(1, levelmanager.Father);
        // The drop appears one unit above where the character stood after the first hit.
        Assert.Equal(stand + new Vector3(0, 1, 0), GameObject.Find("para(Clone)").transform.position);
        // The body is gone 4.1 seconds after the extra second waited above.
        Then("wait 4.1");
        Assert.Null(GameObject.Find("Father2"));
    }

    [Fact]
    public void PlayerPicksUpTheMoneyDrop()
    {
        Start("press play");
        Kill(0);
        var drop = GameObject.Find("para(Clone)").transform.position;
        Then($"walk {drop.x} {drop.z}");
        // One drop adds between 10 and 49.
        Assert.InRange(para.oyunicipara, 10, 49);
        Assert.Null(GameObject.Find("para(Clone)"));
        Assert.NotNull(GameObject.Find("paraalma(Clone)"));
        Then("wait 5");
        Assert.Null(GameObject.Find("paraalma(Clone)"));
    }
}
