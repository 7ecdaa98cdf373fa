/*
 * Checks levelling and upgrade cards in battle: dropped orbs raise xpcount, five of them open a
 * level with three cards and stop time, and clicking a card applies its upgrade and resumes play.
 * Tests steer the offered cards by writing the Movement and Upgrading static fields.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    [Fact]
    public void FiveOrbsLevelUpAndACardAppliesItsUpgrade()
    {
        StartBattle();
        // Four orbs are counted but open no cards; the fifth levels up to 2 and resets the count
        // to 0.
        Play("drop 4", "wait 0.5");
        Assert.Equal(4f, Movement.xpcount);
        Assert.Null(Find("Upgrade1"));
        string screen = Play("drop 1", "wait 0.5");
        Assert.Empty(Clones("xp"));
        Assert.Equal((0f, 2), (Movement.xpcount, Movement.LevelCounter));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("[Upgrade1/UpTitle] ", screen);
        Assert.Contains("[Upgrade3/UpDesc] ", screen);
        Assert.Null(Find("pause"));
        // The card's fields are forced before the 0.02 s step so that its text and effect follow:
        // the card reads Max Health and raises max health to 110.
        Movement.UpgradeCategory2 = 1;
        Movement.UpgradeType2 = 1;
        Play("wait 0.02", "click Upgrade2 Ugrade");
        Assert.Equal("Max Health", Find("Upgrade2/UpTitle").GetComponent<TMP_Text>().text);
        Assert.Equal(110f, Movement.maxhealth);
        Assert.Equal(1, Upgrading.upg[1, 1]);
        Assert.Null(Find("Upgrade2"));
        Assert.Null(Find("BackgroundBlack"));
        Assert.NotNull(Find("pause"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Movement.IsUpgrading);
    }

    [Fact]
    public void CardsOfferThreeDifferentUpgradesAndEachUnlockOnlyWhileLocked()
    {
        StartBattle();
        int[] attacks = { 3, 4, 5, 7 };
        // A huge xp count opens a new level on every step, so the loop sees 200 sets of cards.
        Movement.xpcount = 1000000;
        for (int level = 0; level < 200; level++)
        {
            Play("wait 0.02");
            int[] categories = { Movement.UpgradeCategory1, Movement.UpgradeCategory2, Movement.UpgradeCategory3 };
            int[] types = { Movement.UpgradeType1, Movement.UpgradeType2, Movement.UpgradeType3 };
            // Cards are keyed as category * 10 + type, and three distinct keys mean no card
            // repeats.
            Assert.Equal(3, categories.Zip(types, (category, type) => category * 10 + type).Distinct().Count());
            int card = 1;
            for (int i = 0; i < 3; i++)
                if (attacks.Contains(categories[i]))
                {
                    // For attacks 3, 4, 5 and 7, type 1 (unlock) is offered exactly while that
                    // attack is still locked; the last such card is picked, and card 1 is picked
                    // when there is none.
                    Assert.Equal(types[i] == 1, Upgrading.upg[categories[i], 1] == 0);
                    if (types[i] == 1) card = i + 1;
                }
            Play("click Upgrade" + card + " Ugrade");
        }
        Assert.All(attacks, attack => Assert.Equal(1, Upgrading.upg[attack, 1]));
    }

    [Fact]
    public void UnlockedAttackIconsLineUpBesideTheOrbWithTheirCounts()
    {
        StartBattle();
        Assert.Null(Find("DaggerIcon"));
        Upgrading.upg[4, 1] = 1;
        Assert.Contains("[ShotText] 1", Play("wait 0.02"));
        Upgrading.upg[3, 1] = 1;
        Play("wait 0.02");
        Upgrading.upg[3, 2] = 1;
        Assert.Contains("[DaggerText] 2", Play("wait 0.02"));
        float orb = Find("OrbIcon").transform.position.x;
        // Icons sit 1920 / 25.5 (about 75.3) apart, right of the orb, with shot, unlocked first,
        // in the first slot.
        Assert.Equal(orb + 1920 / 25.5f, Find("ShotIcon").transform.position.x, 3);
        Assert.Equal(orb + 2 * 1920 / 25.5f, Find("DaggerIcon").transform.position.x, 3);
        Assert.Null(Find("LavaRainIcon"));
    }
}
