/*
 * Starts battles through the GameTest host and checks the map's decorations, the low-quality cut,
 * the run timer, enemy waves, day and night light, pausing and the stats panel. Tests jump ahead
 * by writing the scripts' static fields, such as EnemyManager.waves, and count only active spawned
 * copies through Clones.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Xunit;

public class BattleTests : GameTest
{
    static readonly string[] Stones = { "stone1", "stone2", "stone3", "stone4" };
    static readonly string[] Mushrooms = { "mushroom1", "mushroom2", "mushroom3" };
    static readonly string[] Grass = { "grass1", "grass2", "grass3", "grass4", "smallgrass1", "smallgrass2", "smallgrass3", "leaf1", "leaf2" };

    [Fact]
    public void MapIsDecoratedWithoutSharedCellsAndGrowsAnApple()
    {
        StartBattle();
        Assert.Equal(188 + 648, Clones("wall", "verticalwall").Count);
        Assert.True(Math.Abs(Assert.Single(Clones("egg1")).transform.position.x) >= 150);
        Assert.Equal(71, Clones("barrel", "barrel2").Count);
        Assert.Equal(181, Clones(Stones).Count);
        Assert.Equal(14, Clones("apple").Count);
        Assert.InRange(Clones(Mushrooms).Count, 1, 211);
        Assert.Equal(2201, Clones(Grass).Count);
        // These are the (x, y) positions of every decoration, barrel and apple; equal counts
        // before and after Distinct mean that no two share a cell.
        var cells = Clones(Stones.Concat(Mushrooms).Concat(Grass).Concat(new[] { "barrel", "barrel2", "apple" }).ToArray())
            .Select(o => (o.transform.position.x, o.transform.position.y)).ToList();
        Assert.Equal(cells.Count, cells.Distinct().Count());
        // Thirty seconds of play grow exactly one more apple, going from 14 to 15.
        Play("wait 30");
        Assert.Equal(15, Clones("apple").Count);
        // The next game starts on a clear map: no more cells taken than one game's decorations mark.
        Play("click Button PauseGame", "click Button CloseGame");
        StartBattle();
        // The bound adds to the first game's 2201 grass at most 211 mushrooms, five per stone
        // (181) and barrel (71), and 13; marks left over from the first map would push the sum
        // past it.
        Assert.InRange(NdMapGenerator.Decorations.Cast<int>().Sum(), 2201, 2201 + 211 + 181 * 5 + 71 * 5 + 13);
    }

    [Fact]
    public void LowQualityPlacesAQuarterOfTheDecorationsAndKeepsTheSunStill()
    {
        // One quality click before starting cuts the stones from 181 to 46 and the grass from 2201
        // to 551.
        Play("click Menu SwitchQuality");
        StartBattle();
        Assert.Equal(46, Clones(Stones).Count);
        Assert.InRange(Clones(Mushrooms).Count, 1, 53);
        Assert.Equal(551, Clones(Grass).Count);
        Play("wait 2");
        Assert.Equal(0f, Find("sun").transform.position.x);
    }

    [Fact]
    public void TimerCountsWholeSecondsUntilThePlayerDies()
    {
        StartBattle();
        Assert.Contains("[TimeDisplay] 3\n", Play("wait 3"));
        Movement.health = 0;
        // One short step lets the game see the zero health before the time is read; after that the
        // timer must not advance.
        Play("wait 0.02");
        float time = TimeManager.time;
        Play("wait 2");
        Assert.Equal(time, TimeManager.time);
    }

    [Fact]
    public void WavesComeEveryWaveTimeAtLeastTwentyMetresAway()
    {
        // Three speed clicks step the wave time from 30 through 25 and 20 to 10 seconds.
        Play("click Menu SwitchSpeed", "click Menu SwitchSpeed", "click Menu SwitchSpeed");
        string screen = StartBattle() + Play("wait 8.5");
        // After the 1.5 s start and 8.5 s of waiting, the countdown notice is out but no enemy has
        // spawned; one second more brings wave 1.
        Assert.Contains("[wavedisplay] You have 10 seconds. Prepare!", screen);
        Assert.Empty(Clones("tofu", "broccoli"));
        Assert.Contains("[wavedisplay] Wave 1", Play("wait 1"));
        Assert.NotEmpty(Clones("tofu", "broccoli"));
        Assert.Contains("[wavedisplay] Wave 2", Play("wait 10"));
        Vector3 player = Find("player").transform.position;
        Assert.All(Clones("tofu", "broccoli"), enemy => Assert.True(Vector3.Distance(player, enemy.transform.position) >= 20f));
    }

    [Fact]
    public void WaveZeroIsAllTofuAndWaveFiftyAllBroccoli()
    {
        StartBattle();
        // The counter is set one below the wave under test (zero here, fifty at 151) before
        // waiting for that wave to spawn.
        EnemyManager.waves = -1;
        Play("wait 54");
        int tofu = Clones("tofu").Count;
        Assert.True(tofu > 0);
        Assert.Empty(Clones("broccoli"));
        EnemyManager.waves = 49;
        Play("wait 10");
        Assert.Equal(tofu, Clones("tofu").Count);
        Assert.NotEmpty(Clones("broccoli"));
    }

    [Fact]
    public void SurvivalLineSaysOneWaveButOtherCountsInWaves()
    {
        StartBattle();
        EnemyManager.waves = 2;
        // The survival line reports waves minus one, in the singular only for one: 2 gives "1
        // wave" and 3 gives "2 waves".
        Assert.Contains(" seconds and 1 wave\n", Play("wait 0.02"));
        EnemyManager.waves = 3;
        Assert.Contains(" seconds and 2 waves\n", Play("wait 0.02"));
    }

    [Fact]
    public void NightFallsAtWaveNineAndDayReturnsAtWaveNineteen()
    {
        StartBattle();
        Light2D sun = Find("Sun").GetComponent<Light2D>(), map = Find("map").GetComponent<Light2D>();
        // With waves at 8, night comes within 30 s, and 34 s later the sun and map light are at 0
        // and 0.1.
        EnemyManager.waves = 8;
        Play("wait 30");
        Assert.True(Find("sun").transform.position.x < 0);
        Assert.False(DayNightCycleManager.IsDay);
        Play("wait 34");
        Assert.Equal((0f, 0.1f), (sun.intensity, map.intensity));
        EnemyManager.waves = 18;
        Play("wait 60");
        Assert.True(DayNightCycleManager.IsDay);
        Assert.Equal((0.5f, 0.6f), (sun.intensity, map.intensity));
    }

    [Fact]
    public void PauseStopsTimeAndCloseGameReturnsToTheMenu()
    {
        StartBattle();
        Assert.Contains("(sound) Select 0.5", Play("click Button PauseGame"));
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("PauseAura"));
        Assert.NotNull(Find("BackroundBlack"));
        float time = TimeManager.time;
        Play("wait 2");
        Assert.Equal(time, TimeManager.time);
        Assert.Contains("(sound) Unpause 0.5", Play("click Button PauseGame"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseAura"));
        Assert.Null(Find("BackroundBlack"));
        // Pause and unpause each left one sound object, and both are removed within 0.6 s.
        Assert.Equal(2, Clones("soundFXObject").Count);
        Play("wait 0.6");
        Assert.Empty(Clones("soundFXObject"));
        Assert.Null(Find("FullStats"));
        Play("click Button ToggleInfo");
        Assert.NotNull(Find("FullStats"));
        // Closing from the pause menu must also put the time scale back to 1 after the pause set
        // it to 0.
        Assert.Contains("== scene Main Screen", Play("click Button PauseGame", "click Button CloseGame"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void StatsPanelSlidesOutUnderThePointerAndBack()
    {
        StartBattle();
        Transform panel = Find("StatsManager").transform;
        // Pointing at the panel slides it right to an x between 210 and 214.5 within a second;
        // leaving slides it back to 0.
        Play("point StatsManager", "wait 1");
        Assert.InRange(panel.position.x, 210f, 214.5f);
        Play("leave StatsManager", "wait 1");
        Assert.Equal(0f, panel.position.x, 3);
    }
}
