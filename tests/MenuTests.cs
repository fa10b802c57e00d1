// Played through the host: the boot, the main menu and its panels,
// the fade, the merged scenery and the screen ratio.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Red channel that a locked opponent's Image must have. Assert.Equal compares floats exactly,
    /// so the tint must match this value bit for bit, not just roughly.
    /// </summary>
    const float Grey = 0.52156863f;

    /// <summary>
    /// Reads the x of the object's anchoredPosition. The cast throws if the object has a plain
    /// Transform. An x of 0 means the panel has finished sliding into its resting place.
    /// </summary>
    static float X(string path) => ((RectTransform)Obj(path).transform).anchoredPosition.x;

    /// <summary>
    /// Only the red channel is read: an open opponent is expected at 1 and a locked one at Grey.
    /// </summary>
    static float Tint(string path) => Obj(path).GetComponent<Image>().color.r;

    [Theory]
    [InlineData("en-US", GameData.SCENE_MAIN_EN, "LoadEN")]
    [InlineData("zh-CN", GameData.SCENE_MAIN_CN, "LoadCN")]
    public void BootShowsTheLoadingScreenThenTheMainMenuWithTheSavedSettings(string culture, string scene, string loadImage)
    {
        // The saved value 1 and the in-memory true disagree on purpose. The final assert expects
        // soundOn false after boot, so the boot reads the saved setting over the field.
        PlayerPrefs.SetInt(GameData.key_sound, 1);
        GameData.soundOn = true;
        // The UI culture picks both the loading image and the main scene. Play's Dispose restores
        // the culture that was current before the test.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Host.Boot();
        Assert.True(Obj(loadImage).activeSelf);
        // After 2.9 s the three object names have printed but the scene has not switched yet. The
        // next 0.3 s (3.2 s in total, as in ToMainMenu) must bring the switch.
        string loading = Run("wait 2.9");
        Assert.Contains("Paddle\nBall\nTable\n", loading);
        Assert.DoesNotContain("scene: SCENE_MAIN", loading);
        Assert.Contains("scene: " + scene, Run("wait 0.3"));
        Assert.True(Obj("Main").activeSelf && Obj("TitleImg").activeSelf);
        Assert.False(GameData.soundOn);
    }

    [Fact]
    public void PanelsSlideInAndOutAndQuitAsksFirst()
    {
        ToMainMenu();
        // At 0.15 s both panels are mid-slide, somewhere between x 100 and 900. By 0.35 s Main is
        // hidden and Level rests at 0.
        Run("click StartBtn", "wait 0.15");
        Assert.InRange(X("Main"), 100f, 900f);
        Assert.InRange(X("Level"), 100f, 900f);
        Run("wait 0.2");
        Assert.False(Obj("Main").activeSelf);
        Assert.Equal(0f, X("Level"));

        Run("click Level/BackBtn", "wait 0.35");
        Assert.False(Obj("Level").activeSelf);
        Assert.Equal(0f, X("Main"));

        // Escape on the main menu opens Quit and hides Main and the title. No restores them, and
        // Escape followed by Yes must make "quit" the last thing printed.
        Run("key Escape");
        Assert.True(Obj("Quit").activeSelf);
        Assert.False(Obj("Main").activeSelf || Obj("TitleImg").activeSelf);
        Run("click NoBtn");
        Assert.False(Obj("Quit").activeSelf);
        Assert.True(Obj("Main").activeSelf && Obj("TitleImg").activeSelf);
        Assert.EndsWith("quit\n", Run("key Escape", "click YesBtn"));
    }

    [Fact]
    public void SettingsToggledAreStillSetAfterARestart()
    {
        ToMainMenu();
        // Turning sound off plays one button sound first, so "audio: button" appears in this
        // output.
        string toggled = Run("click SetBtn", "wait 0.35", "click Set/SoundOnBtn", "click Set/VibrateOffBtn", "click Set/FollowCameraOffBtn");
        Assert.Contains("audio: button", toggled);

        // Points PlayerPrefs at the test's own file again before the reboot, so the restart reads
        // what the clicks saved.
        PlayerPrefs.FilePath = prefsFile;
        ToMainMenu();
        // With sound now saved as off, opening Settings after the restart prints no audio line.
        Assert.DoesNotContain("audio:", Run("click SetBtn", "wait 0.35"));
        Assert.True(Obj("Set/SoundOffBtn").activeSelf);
        Assert.False(Obj("Set/SoundOnBtn").activeSelf);
        Assert.True(Obj("Set/VibrateOnBtn").activeSelf);
        Assert.False(Obj("Set/VibrateOffBtn").activeSelf);
        Assert.True(Obj("Set/FollowCameraOnBtn").activeSelf);
        Assert.False(Obj("Set/FollowCameraOffBtn").activeSelf);
    }

    [Fact]
    public void HelpShowsTwoPagesThenGoesBack()
    {
        ToMainMenu();
        Run("click HelpBtn");
        Assert.True(Obj("HelpContentImg1").activeSelf);
        Assert.False(Obj("HelpContentImg2").activeSelf);
        Assert.False(Obj("Main").activeSelf || Obj("TitleImg").activeSelf);
        Run("click Help");
        Assert.False(Obj("HelpContentImg1").activeSelf);
        Assert.True(Obj("HelpContentImg2").activeSelf);
        Run("click Help");
        Assert.False(Obj("Help").activeSelf);
        Assert.True(Obj("Main").activeSelf && Obj("TitleImg").activeSelf);
    }

    [Fact]
    public void EachDifficultyIsSavedAndLeadsToTheCountries()
    {
        ToMainMenu();
        Run("click StartBtn", "wait 0.35");
        // Levels are not visited in index order, so each read sees a value different from the one
        // saved on the previous pass.
        foreach (var (button, level) in new[] { ("HardBtn", 2), ("NoviceBtn", 0), ("IntermediateBtn", 1) })
        {
            Run("click Level/" + button, "wait 0.35");
            Assert.True(Obj("PlayerCountry").activeSelf);
            Assert.False(Obj("Level").activeSelf || Obj("TitleImg").activeSelf);
            PlayerPrefs.FilePath = prefsFile;
            Assert.Equal(level, GameData.readGameLevel());
            Run("click PlayerCountry/BackBtn", "wait 0.35");
        }
    }

    [Fact]
    public void ALockedOpponentIsGreyedAndRefusedAnOpenOneStartsTheMatch()
    {
        // With this unlock at Novice, the test expects opponent 3 open and opponent 4 locked.
        GameData.unlockLockNovice(2);
        ToMainMenu();
        Run("click StartBtn", "wait 0.35", "click Level/NoviceBtn", "wait 0.35", "click PlayerCountry/Country4", "wait 0.35");
        Assert.True(Obj("Lock4").activeSelf);
        Assert.Equal(Grey, Tint("EnemyCountry/Country4"));
        Assert.False(Obj("Lock3").activeSelf);
        Assert.Equal(1f, Tint("EnemyCountry/Country3"));

        // Clicking a locked opponent after a full transition leaves the list up and never shows
        // Load.
        Run("click EnemyCountry/Country4", "wait 0.35");
        Assert.True(Obj("EnemyCountry").activeSelf);
        Assert.False(Obj("Load").activeSelf);

        Run("click EnemyCountry/Country3");
        Assert.True(Obj("Load").activeSelf);
        Assert.False(Obj("EnemyCountry").activeSelf);
        PlayerPrefs.FilePath = prefsFile;
        // Own country 4 comes from the player click, and opponent 3 from the accepted enemy click.
        Assert.Equal(4, GameData.readownCountry());
        Assert.Equal(3, GameData.readoppCountry());
    }

    [Fact]
    public void EscapeStepsBackFromEachPanel()
    {
        ToMainMenu();
        Run("click StartBtn", "wait 0.35", "click NoviceBtn", "wait 0.35", "click PlayerCountry/Country1", "wait 0.35");
        // Each step is an optional command that opens a panel, the panel Escape should leave, and
        // the panel it should land on. Order matters: each step starts where the previous one
        // ended, walking back from EnemyCountry to Main, into Quit and out, then into Set and Help
        // from Main.
        var steps = new (string open, string from, string to)[]
        {
            (null, "EnemyCountry", "PlayerCountry"),
            (null, "PlayerCountry", "Level"),
            (null, "Level", "Main"),
            (null, "Main", "Quit"),
            (null, "Quit", "Main"),
            ("click SetBtn", "Set", "Main"),
            ("click HelpBtn", "Help", "Main"),
        };
        foreach (var (open, from, to) in steps)
        {
            if (open != null) Run(open, "wait 0.35");
            Assert.True(Obj(from).activeSelf, from);
            Run("key Escape", "wait 0.35");
            Assert.False(Obj(from).activeSelf, from);
            Assert.True(Obj(to).activeSelf, to);
        }
    }

    [Fact]
    public void AnUnlockAtHardLeavesNoviceLocked()
    {
        // The unlock is given at Hard only. Opponent 3 is open there, but after two Escapes back
        // to Level and a Novice pick, it must be locked, grey and refused.
        GameData.unlockLockHard(2);
        ToMainMenu();
        Run("click StartBtn", "wait 0.35", "click HardBtn", "wait 0.35", "click PlayerCountry/Country1", "wait 0.35");
        Assert.False(Obj("Lock3").activeSelf);
        Assert.Equal(1f, Tint("EnemyCountry/Country3"));

        Run("key Escape", "wait 0.35", "key Escape", "wait 0.35", "click NoviceBtn", "wait 0.35", "click PlayerCountry/Country1", "wait 0.35");
        Assert.True(Obj("Lock3").activeSelf);
        Assert.Equal(Grey, Tint("EnemyCountry/Country3"));
        Run("click EnemyCountry/Country3");
        Assert.True(Obj("EnemyCountry").activeSelf);
    }

    [Fact]
    public void FadeEndsSceneryIsMergedAndATallScreenMovesTheButtons()
    {
        // For 1080 by 2340, 2340/1080 is about 2.17, and the ratio is expected as 216. Play's
        // constructor resets the resolution to 1280 by 720 for the next test.
        Screen.SetResolution(1080, 2340, false);
        Assert.Equal(216, DeviceInfo.CurrentScreenRatio());
        ToMainMenu();
        Assert.True(Obj("SceneFadeIn").activeSelf);
        // 0.5 s is enough for the fade object to switch itself off.
        Run("wait 0.5");
        Assert.False(Obj("SceneFadeIn").activeSelf);

        // The merged scenery holds 12 vertices in 3 submeshes. A source building can no longer be
        // found, and Obj returns null for it.
        Mesh merged = Obj("Scenery").GetComponent<MeshFilter>().mesh;
        Assert.Equal(12, merged.vertices.Length);
        Assert.Equal(3, merged.subMeshCount);
        Assert.Equal((-3.5f, 9.5f), (merged.vertices[0].x, merged.vertices[0].z));
        Assert.Null(Obj("Building1"));
        Vector2 setBtn = ((RectTransform)Obj("SetBtn").transform).anchoredPosition;
        // On this tall screen the settings button must sit at (80, 50).
        Assert.Equal((80f, 50f), (setBtn.x, setBtn.y));
    }
}
