// Played through the host: the second menu (Loading_UI, Scene_UI),
// its quit screen and steps back, the Empty scene, and the animators' flag reset.
using UnityEngine;
using Xunit;

public class SecondMenuTests : Play
{
    /// <summary>
    /// Positions are local, so a panel parked at y 3000 is read relative to its parent.
    /// </summary>
    static Vector3 At(string path) => Obj(path).transform.localPosition;

    void ToSecondMenu()
    {
        Host.Boot();
        // Loading Loading_UI and waiting 4 s must print the switch to Scene_UI.
        Assert.Contains("scene: Scene_UI", Run("load Loading_UI", "wait 4"));
    }

    [Fact]
    public void SettingsDifficultyAndCountriesLeadIntoTheGame()
    {
        ToSecondMenu();
        // Each 0.6 s wait lets a panel transition finish before the next click.
        Run("click main_SetBtn", "wait 0.6", "click SoundOnBtn");
        Assert.True(Obj("SoundOffBtn").activeSelf);
        Assert.False(Obj("SoundOnBtn").activeSelf);
        Run("click set_backBtn", "wait 0.6", "click main_PlayBtn", "wait 0.6");
        // Hidden panels are parked at y 3000; a shown panel sits at zero.
        Assert.Equal(3000f, At("Panel_Main/MainScene1/GameObject").y);
        Assert.Equal(Vector3.zero, At("Panel_LevelChoose/LevelChoose1/GameObject"));

        // Picks own country 7; at this level opponent slot 2 is expected locked and opponent 1
        // open.
        Run("click IntermediateBtn", "wait 0.6", "click No1_Item7", "wait 0.6");
        Assert.Equal(3000f, At("SelectCountOffset").y);
        Assert.True(Obj("No2_Lock2").activeSelf);
        Run("click No2_Item1");
        // Choosing the opponent moves the background to z -10, and within 1 s the game scene
        // loads.
        Assert.Equal(-10f, At("Panel/Bg").z);
        Assert.Contains("scene: Scene_Game_English", Run("wait 1"));

        PlayerPrefs.FilePath = prefsFile;
        // Re-reading the prefs file must give sound off, level 1, own country 7 and opponent 1.
        GameData.Init();
        Assert.False(GameData.soundOn);
        Assert.Equal((1, 7, 1), (GameData.gameLevel, GameData.ownCountry, GameData.oppCountry));
    }

    [Fact]
    public void QuitCancelOrASecondEscapeTakesTheOverlayDown()
    {
        ToSecondMenu();
        // Escape shows the black overlay. Cancel hides it, a second Escape while it is shown hides
        // it too, and Escape then Confirm prints "quit" last.
        Run("key Escape");
        Assert.True(Obj("black").activeSelf);
        Run("wait 0.6", "click CancelBtn");
        Assert.False(Obj("black").activeSelf);
        Run("wait 0.6", "key Escape", "wait 0.6", "key Escape");
        Assert.False(Obj("black").activeSelf);
        Assert.EndsWith("quit\n", Run("wait 0.6", "key Escape", "wait 0.6", "click ConfirmBtn"));
    }

    [Fact]
    public void AStepBackFromTheOpponentsBringsTheOwnCountriesBack()
    {
        ToSecondMenu();
        Run("click main_PlayBtn", "wait 0.6", "click NoviceBtn", "wait 0.6", "click No1_Item2", "wait 0.6");
        // Back from the opponents returns the own-country list to zero and parks the opponents at
        // 3000. Choosing 5 shows them again, and Escape goes back.
        Run("click Select_backBtn", "wait 0.6");
        Assert.Equal(Vector3.zero, At("SelectCountOffset"));
        Assert.Equal(3000f, At("SelectOpponentOffset").y);
        Run("click No1_Item5", "wait 0.6");
        Assert.Equal(Vector3.zero, At("SelectOpponentOffset"));
        Assert.Equal(5, GameData.ownCountry);
        Run("key Escape", "wait 0.6");
        Assert.Equal(Vector3.zero, At("SelectCountOffset"));
    }

    [Fact]
    public void EmptyLoadsTheGameScene()
    {
        Host.Boot();
        // (?s) lets .* span lines: Empty must be followed by the game scene within 0.1 s.
        Assert.Matches("(?s)scene: Empty\n.*scene: Scene_Game_English\n", Run("load Empty", "wait 0.1"));
    }

    [Fact]
    public void AnimatorFlagsClearOnStateEntryAndTheOverlayHidesItself()
    {
        Host.Boot();
        Run("load Scene_UI");
        Animator main = Obj("Main_Parent").GetComponent<Animator>();
        main.SetBool("MainScene_Show", true);
        main.SetBool("MainScene_Hide", true);
        // Entering ScaleToShow must clear only MainScene_Show and leave MainScene_Hide set.
        // Entering CamMoveBack clears Cam_moveBack.
        main.Play("ScaleToShow");
        Assert.False(main.GetBool("MainScene_Show"));
        Assert.True(main.GetBool("MainScene_Hide"));
        Animator view = Obj("Camera_viewUI").GetComponent<Animator>();
        view.SetBool("Cam_moveBack", true);
        view.Play("CamMoveBack");
        Assert.False(view.GetBool("Cam_moveBack"));

        // Escape puts the overlay up, so hide() has a visible object to deactivate.
        Run("key Escape");
        Obj("black").GetComponent<UI_hideSelf>().hide();
        Assert.False(Obj("black").activeInHierarchy);
    }
}
