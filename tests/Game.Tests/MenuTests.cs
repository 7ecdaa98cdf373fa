/*
 * Checks the menu: the settings buttons and the static fields they set, scene changes and exit,
 * how StartGame resets a run from the chosen difficulty, and the timing of the loading scene.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuCyclesSettingsSwitchesScenesAndExits()
    {
        Assert.Contains("== scene NewGame", Play("click Menu LoadGameSettings"));
        // From Normal (2) the button cycles Easy, Hard, Normal; the larger value is the easier
        // setting.
        foreach (var (text, difficulty) in new[] { ("Easy", 3f), ("Hard", 1f), ("Normal", 2f) })
        {
            Assert.Contains("[diff] " + text, Play("click Menu SwitchDif"));
            Assert.Equal(difficulty, MainButtons.difficulty);
        }
        Assert.Contains("[quality] Low Quality", Play("click Menu SwitchQuality"));
        Assert.True(MainButtons.LowQuality);
        Assert.Contains("[quality] High Quality", Play("click Menu SwitchQuality"));
        // Six clicks run the whole wave-time cycle from 30 back to 30.
        foreach (var (text, seconds) in new[] { ("25s", 25), ("20s", 20), ("10s !?", 10), ("50s", 50), ("40s", 40), ("30s", 30) })
        {
            Assert.Contains("[speedtxt] " + text, Play("click Menu SwitchSpeed"));
            Assert.Equal(seconds, EnemyManager.wavetimes);
        }
        Assert.Null(Find("UpdateInfo1"));
        Play("click Menu ShowUpdateInfo");
        Assert.NotNull(Find("UpdateInfo1"));
        Play("click Menu ShowUpdateInfo");
        Assert.Null(Find("UpdateInfo1"));
        Assert.Contains("== scene Main Screen", Play("click Menu LoadMainScreen"));
        // Host.Run answers false for the exit command.
        Assert.False(Host.Run("click Menu ExitGame"));
    }

    [Fact]
    public void NewGameSetsStatsFromDifficultyAndTheMenuReportsTheRun()
    {
        // These leftovers from an earlier run (an unlock, the level and the wave count) must be
        // reset by StartGame.
        Upgrading.upg[3, 1] = 1;
        Movement.LevelCounter = 4;
        EnemyManager.waves = 7;
        // One difficulty click picks Easy, which starts the player at 120 health and 1.1 regen.
        string screen = Play("click Menu SwitchDif", "click Menu StartGame");
        Assert.Contains("== scene Loading", screen);
        Assert.Equal(120f, Movement.maxhealth);
        Assert.Equal(120f, Movement.health);
        Assert.Equal(1.1f, Movement.regen, 3);
        Assert.Equal(0, Upgrading.upg[3, 1]);
        Assert.Equal(0.5f, TimeManager.time);
        Assert.Equal(0, EnemyManager.waves);
        Assert.Equal(1, Movement.LevelCounter);
        screen = Play("wait 1.5", "wait 4", "click Button CloseGame");
        Assert.Contains("== scene Main Screen", screen);
        Assert.Contains("[gamestart] Start New Game", screen);
        Assert.Equal(15f, Find("gamestart").GetComponent<TMP_Text>().fontSize);
        // The survived line on the main screen quotes the whole-second battle time with 0 waves.
        Assert.InRange(TimeManager.ActualTime, 4, 6);
        Assert.Contains("[survived] You survived for " + TimeManager.ActualTime + " seconds and 0 waves", screen);
    }

    [Fact]
    public void LoadingCyclesItsDotsThenLoadsTheBattleAfterThreeSecondsLessItsSpeed()
    {
        string screen = Play("click Menu StartGame", "wait 0.7");
        Assert.Contains("[Loading] Loading..\n[Loading] Loading...\n", screen);
        float speed = Find("Loading").GetComponent<Animator>().speed;
        Assert.InRange(speed, 1.7f, 2.2f);
        // The load must fall within 0.04 s of 3 − speed after the click: with speed 2, nothing has
        // loaded by 0.96 s and Battle1 has loaded by 1.04 s.
        Assert.DoesNotContain("== scene Battle1", screen + Play("wait " + (2.3 - speed - 0.04)));
        Assert.Contains("== scene Battle1", Play("wait 0.08"));
    }
}
