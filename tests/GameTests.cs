/*
 * Drives the example's scenes the way Program does: Engine.Start loads a scene, Engine.Key, Axis
 * and Click set input, Frames steps the loop, and the asserts read Engine.controls, components and
 * static values. Click and ClickSlider find a control by its recorded screen rect, so a frame must
 * have run first for OnGUI to draw it. Each test begins with Engine.Start, which resets the
 * screen, volume, time scale, held keys and axes left by the test before.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Each feature of the game through the scenes as the example builds them. One class: Unity's state is static.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test; registering again only overwrites the same two
    /// entries.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
    }

    [Fact]
    public void MainMenuOpensItsWindowsQuitsAndPlays()
    {
        Engine.Start("mainmenu");
        Frames(1);
        Assert.True(Shows("Версия: 1.0"));

        // Опции takes the click: Аудио, in the same place in the next window, does not.
        Click("Опции");
        Assert.True(Shows("Видео"));
        Assert.False(Shows("Громкость:"));
        Click("Назад");
        Click("Об авторе");
        // The last Box drawn ends with the version that Scenes set.
        Assert.EndsWith("Версия сборки: 1.0", Engine.controls.Last(control => control.Item1 == "Box").Item2);
        Click("Назад");
        Click("Выход");
        // Quit only sets a flag and frames go on, so the same menu still takes the next click.
        Assert.True(Engine.quit);

        Click("Играть");
        // LoadLevel takes effect at the end of Click's first frame, so the second frame already
        // runs the level.
        Assert.Equal("level", Engine.scene);
        Frames(1);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
        Assert.True(Shows("Time: 0:0:0"));
    }

    [Theory]
    [InlineData("mainmenu")]
    [InlineData("level")]
    public void VideoSettingsSetTheScreen(string scene)
    {
        OpenSettings(scene);
        Click("Видео");
        // Clicks at 0 and 1 of the width give leftValue and rightValue exactly, by
        // HorizontalSlider's linear formula.
        ClickSlider(0);
        Assert.True(Shows("800x600"));
        ClickSlider(1);
        Assert.True(Shows("1600x900"));
        Click("На весь экран?");
        Click("Сохранить");
        Assert.Equal(1600, Screen.width);
        Assert.Equal(900, Screen.height);
        Assert.False(Screen.fullScreen);
        Click("Назад");
        Assert.True(Shows("Аудио"));
    }

    [Theory]
    [InlineData("mainmenu")]
    [InlineData("level")]
    public void AudioSettingsSetTheVolume(string scene)
    {
        OpenSettings(scene);
        Click("Аудио");
        // A click at three quarters of the width gives leftValue + 0.75 × (rightValue -
        // leftValue).
        ClickSlider(0.75f);
        Assert.Equal(0.75f, AudioListener.volume);
        Assert.True(Shows("75%"));
    }

    [Fact]
    public void TimerCountsGameTimeAndStandsStillWhilePaused()
    {
        Engine.Start("level");
        // 3000 frames at 0.02 s make 60 s of game time.
        Frames(3000);
        Assert.StartsWith("Time: 0:1:", Engine.controls[0].Item2);
        // Another 60 s starting from 59 minutes rolls over to the hour.
        Player().GetComponent<userGUI>().timeMin = 59;
        Frames(3000);
        Assert.StartsWith("Time: 1:0:", Engine.controls[0].Item2);

        Press(KeyCode.Escape);
        string shown = Engine.controls[0].Item2;
        // While paused, 500 frames leave the timer text, the first control drawn, unchanged.
        Frames(500);
        Assert.Equal(shown, Engine.controls[0].Item2);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Engine.Start("level");
        Frames(1);
        // Press holds Escape for one frame only, so GetKeyDown sees it once.
        Press(KeyCode.Escape);
        userGUI gui = Player().GetComponent<userGUI>();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Screen.showCursor);
        Assert.False(gui.ml1.enabled || gui.ml2.enabled || gui.l.enabled);
        Assert.True(Shows("Пауза"));

        Click("Продолжить");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Screen.showCursor);
        Assert.True(gui.ml1.enabled && gui.ml2.enabled && gui.l.enabled);
        // Two presses pause and then resume, leaving timeScale at 1.
        Press(KeyCode.Escape);
        Press(KeyCode.Escape);
        Assert.Equal(1, Time.timeScale);

        Press(KeyCode.Escape);
        Click("Настройки");
        Assert.True(Shows("Видео"));
        Press(KeyCode.Escape);
        Press(KeyCode.Escape);
        Click("Выход");
        Assert.Equal("mainmenu", Engine.scene);
    }

    [Fact]
    public void AxesWalkShiftRunsAndSpaceJumps()
    {
        Engine.Start("level");
        Frames(2);
        Engine.Axis("Vertical", 1);
        Frames(50);
        // Precision 0 rounds both sides to whole units: 50 frames, which is 1 s, bring the player
        // to about z = 6.
        Assert.Equal(6, Player().transform.position.z, 0);
        Engine.Key(KeyCode.LeftShift, true);
        Frames(51);
        // 51 more frames with LeftShift held add about 9 units.
        Assert.Equal(15, Player().transform.position.z, 0);
        Engine.Axis("Vertical", 0);

        Press(KeyCode.Space);
        Frames(10);
        Assert.True(Player().transform.position.y > 1);
        Frames(40);
        // Move clamps y at 0, so the landing ends exactly on the ground, and an ordinary jump
        // costs no HP.
        Assert.Equal(0, Player().transform.position.y);
        Assert.Equal(100, Player().GetComponent<character>().playerHP);
    }

    [Fact]
    public void HardLandingCostsHpAndBelowOneKills()
    {
        Engine.Start("level");
        Frames(2);
        character walker = Player().GetComponent<character>();

        // From this height the last step down to the ground is 0.52 long: 26 units a second.
        Player().transform.position = new Vector3(0, 20.4f, 0);
        Frames(100);
        Assert.Equal(98, walker.playerHP);
        Assert.False(walker.isDead);

        walker.playerHP = 2;
        Player().transform.position = new Vector3(0, 20.4f, 0);
        Frames(100);
        Assert.Equal(0, walker.playerHP);
        Assert.True(walker.isDead);
    }

    [Fact]
    public void LeftButtonLightsTheFlashlight()
    {
        Engine.Start("level");
        Frames(1);
        Light lamp = Player().GetComponentInChildren<Light>();
        // The stub's Light starts at range 10, so 0 after one frame comes from the game's own
        // script.
        Assert.Equal(0, lamp.range);
        // Mouse0 is button 0 for Input.GetMouseButton.
        Engine.Key(KeyCode.Mouse0, true);
        Frames(1);
        Assert.Equal(11, lamp.range);
        Engine.Key(KeyCode.Mouse0, false);
        Frames(1);
        Assert.Equal(0, lamp.range);
    }

    [Fact]
    public void MazeGrowsOnceAPlaceUntilOneFinBlock()
    {
        Global global = WalkUntilFinBlock();
        // The roots after Global and Player are the block copies.
        GameObject[] blocks = Engine.roots.Skip(2).ToArray();
        // There is one block per generation, plus the first block that Scenes placed.
        Assert.Equal(global.Generations + 1, blocks.Length);
        // Positions are compared as text to one decimal, so no place holds two blocks.
        Assert.Equal(blocks.Length, blocks.Select(block => block.transform.position.ToString()).Distinct().Count());
        Assert.Equal(new[] { "finBlock", "freeBlock", "oneBlock", "twoBlock" }, blocks.Select(block => block.name).Distinct().OrderBy(name => name));
        Assert.Single(blocks, block => block.name == "finBlock");
        Assert.InRange(global.genInt, 100, 149);
    }

    [Fact]
    public void FinBlockStopsThePlayerAndLeadsToTheMenu()
    {
        WalkUntilFinBlock();
        Vector3 target = Engine.roots.Single(block => block.name == "finBlock").transform.position;
        Engine.Key(KeyCode.LeftShift, false);
        // Each WalkTo moves along one axis until within 0.5 of the centre, which is inside
        // finBlock's 2-wide finish trigger that reaches 1 each way.
        WalkTo("Horizontal", () => target.x - Player().transform.position.x);
        WalkTo("Vertical", () => target.z - Player().transform.position.z);
        Frames(1);
        Assert.True(Shows("FIN!"));
        Assert.False(Player().GetComponent<character>().enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Screen.showCursor);

        Click("Выход");
        Assert.Equal("mainmenu", Engine.scene);
    }

    [Fact]
    public void MusicPlaysStart1ThenMainOnLoop()
    {
        Engine.Start("mainmenu");
        // The camera is the main menu's only root.
        AudioSource source = Engine.roots[0].GetComponent<AudioSource>();
        Frames(1);
        Assert.Equal("start1", source.clip.name);
        Assert.True(source.isPlaying);
        // 200 frames make 4 s of Engine.time, past start1's 3 s.
        Frames(200);
        Assert.Equal("main", source.clip.name);
        // 1000 more frames, 20 s, outlast main's 5 s, so a clip still playing means it loops.
        Frames(1000);
        Assert.True(source.isPlaying);
    }

    private static GameObject Player()
    {
        return GameObject.FindGameObjectWithTag("Player");
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Looks for an exact text match among the controls of the last frame only, since Frame clears
    /// the list before OnGUI.
    /// </summary>
    private static bool Shows(string text)
    {
        return Engine.controls.Any(control => control.Item2 == text);
    }

    /// <summary>
    /// The key is down for one frame and then up, so GetKeyDown sees it in that frame alone.
    /// </summary>
    private static void Press(KeyCode key)
    {
        Engine.Key(key, true);
        Frames(1);
        Engine.Key(key, false);
    }

    // A click at the middle of the last control drawn with this text.
    private static void Click(string text)
    {
        Rect rect = Engine.controls.Last(control => control.Item2 == text).Item3;
        Engine.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
        // Two frames run: the first delivers the click to OnGUI, and the second draws the controls
        // again with what it changed.
        Frames(2);
    }

    // A click at this part of the slider's width.
    private static void ClickSlider(float part)
    {
        // Single requires exactly one slider on screen.
        Rect rect = Engine.controls.Single(control => control.Item1 == "HorizontalSlider").Item3;
        Engine.Click(rect.x + rect.width * part, rect.y + rect.height / 2);
        Frames(2);
    }

    /// <summary>
    /// In the level, the settings sit behind the pause menu, which Escape opens.
    /// </summary>
    private static void OpenSettings(string scene)
    {
        Engine.Start(scene);
        Frames(1);
        if (scene == "level")
        {
            Press(KeyCode.Escape);
            Click("Настройки");
        }
        else
        {
            Click("Опции");
        }
    }

    /// <summary>
    /// Runs right at a run for up to 20000 frames, 400 s of game time, until Global.FinishGen is
    /// set, then zeroes the axis for one more frame.
    /// </summary>
    private static Global WalkUntilFinBlock()
    {
        Engine.Start("level");
        Global global = GameObject.FindGameObjectWithTag("Global").GetComponent<Global>();
        Engine.Axis("Horizontal", 1);
        Engine.Key(KeyCode.LeftShift, true);
        for (int i = 0; i < 20000 && !global.FinishGen; i++)
        {
            Engine.Frame();
        }
        Engine.Axis("Horizontal", 0);
        Frames(1);
        Assert.True(global.FinishGen);
        return global;
    }

    private static void WalkTo(string axis, Func<float> distance)
    {
        // The axis follows the sign of the remaining distance, so a step past the target turns the
        // walk back; the loop is capped at 10000 frames.
        for (int i = 0; i < 10000 && Math.Abs(distance()) > 0.5f; i++)
        {
            Engine.Axis(axis, Math.Sign(distance()));
            Engine.Frame();
        }
        Engine.Axis(axis, 0);
    }
}
