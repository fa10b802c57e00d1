// The menu scenes: the boot screen, the main menu, and the second menu with its splash.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Loading()
    {
        GameObject load = Build.Obj("LoadManager");
        Build.Image("LoadCN", load.transform);
        Build.Image("LoadEN", load.transform);
        load.AddComponent<LoadManager>();
        Build.Obj("SceneFadeIn").AddComponent<SceneFadeIn>();
        Build.Obj("ItemLoader").AddComponent<ItemLoader>();
    }

    // SCENE_MAIN_EN and SCENE_MAIN_CN: the canvas with MainUIManager and its panels. Panels other
    // than Main start inactive; those that slide in when shown start off to the right.
    static void MainMenu()
    {
        GameObject canvas = Build.Ui("Canvas", null, true, 640f, 360f, 1280f, 720f);
        canvas.AddComponent<CanvasScaler>();
        var ui = canvas.AddComponent<MainUIManager>();
        Transform c = canvas.transform;
        ui.titleImg = Build.Image("TitleImg", c, true, 0f, 200f, 600f, 150f).transform;

        GameObject main = Build.Image("Main", c, true, 0f, 0f, 1280f, 720f);
        var mainCtrl = main.AddComponent<MainPanelCtrl>();
        Build.Button("StartBtn", main.transform, mainCtrl.onStartBtnClk, 0f, 0f, 300f, 80f);
        Build.Button("ChallengeBtn", main.transform, mainCtrl.onChallengeBtnClk, 0f, -100f, 300f, 80f);
        Build.Button("SetBtn", main.transform, mainCtrl.onSetBtnClk, -200f, -250f, 80f, 80f);
        Build.Button("HelpBtn", main.transform, mainCtrl.onHelpBtnClk, 200f, -250f, 80f, 80f);
        ui.mainPanel = main.transform;

        GameObject set = Panel("Set", c, 1000f);
        var setCtrl = set.AddComponent<SetPanelCtrl>();
        string[] settings = { "Sound", "Vibrate", "FollowCamera" };
        Action[] toggles = { setCtrl.onSoundBtnClk, setCtrl.onVibrateBtnClk, setCtrl.onFollowCameraBtnClk };
        for (int i = 0; i < settings.Length; i++)
        {
            Build.Button(settings[i] + "OnBtn", set.transform, toggles[i], 0f, 100f - 100f * i, 200f, 80f);
            Build.Button(settings[i] + "OffBtn", set.transform, toggles[i], 0f, 100f - 100f * i, 200f, 80f);
        }
        Build.Button("BackBtn", set.transform, setCtrl.onBackBtnClk, -500f, 300f, 80f, 80f);
        ui.setPanel = set.transform;

        GameObject help = Panel("Help", c, 0f);
        var helpCtrl = help.AddComponent<HelpPanelCtrl>();
        Host.Wire(help, helpCtrl.onHelpPanelClk);
        GameObject helpBg = Build.Image("HelpBG", help.transform);
        Build.Image("HelpContentImg1", helpBg.transform);
        Build.Image("HelpContentImg2", helpBg.transform);
        ui.helpPanel = help.transform;

        GameObject level = Panel("Level", c, 1000f);
        var levelCtrl = level.AddComponent<LevelPanelCtrl>();
        Build.Button("BackBtn", level.transform, levelCtrl.onBackBtnClk, -500f, 300f, 80f, 80f);
        Build.Button("NoviceBtn", level.transform, levelCtrl.onEasyBtnClk, 0f, 100f, 300f, 80f);
        Build.Button("IntermediateBtn", level.transform, levelCtrl.onNormalBtnClk, 0f, 0f, 300f, 80f);
        Build.Button("HardBtn", level.transform, levelCtrl.onHardBtnClk, 0f, -100f, 300f, 80f);
        ui.levelPanel = level.transform;

        GameObject own = Panel("PlayerCountry", c, 1000f);
        var ownCtrl = own.AddComponent<PlayerCountryCtrl>();
        Build.Button("BackBtn", own.transform, ownCtrl.onBackBtnClk, -500f, 300f, 80f, 80f);
        Countries(own.transform, ownCtrl.onCountryBtnClk);
        ui.playerCountryPanel = own.transform;

        GameObject opp = Panel("EnemyCountry", c, 1000f);
        var oppCtrl = opp.AddComponent<EnemyCountryCtrl>();
        Build.Button("BackBtn", opp.transform, oppCtrl.onBackBtnClk, -500f, 300f, 80f, 80f);
        Transform[] countries = Countries(opp.transform, oppCtrl.onCountryBtnClk);
        var images = new List<Transform>();
        var locks = new List<Transform>();
        for (int i = 2; i <= 10; i++)
        {
            images.Add(countries[i - 1]);
            locks.Add(Build.Image("Lock" + i, countries[i - 1]).transform);
        }
        Build.Set(oppCtrl, "_lockList", locks);
        Build.Set(oppCtrl, "_countryList", images);
        ui.enemyCountryPanel = opp.transform;

        ui.loadPanel = Panel("Load", c, 0f).transform;

        GameObject quit = Panel("Quit", c, 0f);
        var quitCtrl = quit.AddComponent<QuitPanelCtrl>();
        Build.Button("YesBtn", quit.transform, quitCtrl.onYesBtnClk, -100f, 0f, 150f, 80f);
        Build.Button("NoBtn", quit.transform, quitCtrl.onNoBtnClk, 100f, 0f, 150f, 80f);
        ui.quitPanel = quit.transform;

        Build.Audio();
        GameObject scenery = Build.Obj("Scenery");
        var material = new Material { name = "scenery" };
        for (int i = 0; i < 3; i++) Build.Model("Building" + (i + 1), scenery.transform, new Vector3(3f * i - 3f, 0f, 10f), material);
        scenery.AddComponent<ComBineModel>();
    }

    static GameObject Panel(string name, Transform canvas, float x) => Build.Image(name, canvas, false, x, 0f, 1280f, 720f);

    // Country1..Country10, each wired to the handler with its 1-based index.
    static Transform[] Countries(Transform panel, Action<int> onClick)
    {
        var list = new Transform[10];
        for (int i = 1; i <= 10; i++)
        {
            int index = i;
            list[i - 1] = Build.Button("Country" + i, panel, () => onClick(index), -400f + 200f * ((i - 1) % 5), i <= 5 ? 100f : -100f, 150f, 100f).transform;
        }
        return list;
    }

    static void LoadingUI()
    {
        GameObject splash = Build.Obj("LoadingController");
        Build.Obj("Splash", splash.transform);
        splash.AddComponent<LoadingController>();
    }

    // Scene_UI: the second menu, NGUI-style. A hidden group sits at y 3000; the button scripts
    // answer the host's click (OnClick). The choice groups are under Camera_viewUI, which
    // UI_Playing finds while everything is still active and then switches off.
    static void SecondMenu()
    {
        GameObject root = Build.Obj("UI_Playing");
        Transform r = root.transform;
        var hidden = new Vector3(0f, 3000f, 0f);

        Transform main1 = Group(r, "Panel_Main", "Main_Parent", "MainScene1");
        Build.Obj("main_PlayBtn", main1).AddComponent<main_PlayBtn>();
        Build.Obj("main_ChallengeBtn", main1).AddComponent<main_ChallengeBtn>();
        Build.Obj("main_SetBtn", main1).AddComponent<main_SetBtn>();
        Build.Obj("main_HelpBtn", main1).AddComponent<main_HelpBtn>();
        Build.Obj("Title", Group(r, "Panel_Main", null, "MainScene2"));

        Build.Obj("set_backBtn", Group(r, "Panel_Set", "Set_Parent", "SettingScene1")).AddComponent<set_backBtn>();
        Transform set2 = Group(r, "Panel_Set", null, "SettingScene2");
        Build.Obj("SoundOnBtn", set2).AddComponent<set_soundOnBtn>();
        Build.Obj("SoundOffBtn", set2).AddComponent<set_soundOffBtn>();
        Build.Obj("VibrateOnBtn", set2).AddComponent<set_vibrateOnBtn>();
        Build.Obj("VibrateOffBtn", set2).AddComponent<set_vibrateOffBtn>();
        Build.Obj("FollowCameraOnBtn", set2).AddComponent<set_followCameraOnBtn>();
        Build.Obj("FollowCameraOffBtn", set2).AddComponent<set_followCameraOffBtn>();

        Transform help = Group(r, "Panel_Help", "Help_Parent", "Help");
        Build.Obj("Label1", help);
        Build.Obj("Label2", help);
        Build.Obj("ClickBtn", help).AddComponent<ClickBtn>();

        Transform level1 = Group(r, "Panel_LevelChoose", "LevelChoose_Parent", "LevelChoose1");
        Build.Obj("NoviceBtn", level1).AddComponent<NoviceBtn>();
        Build.Obj("IntermediateBtn", level1).AddComponent<IntermediateBtn>();
        Build.Obj("HardBtn", level1).AddComponent<HardBtn>();
        Build.Obj("LevelChoose_backBtn", Group(r, "Panel_LevelChoose", null, "LevelChoose2")).AddComponent<LevelChoose_backBtn>();

        Build.Obj("Select_backBtn", Group(r, "Panel_SelectCountry", null, "SeletCountry")).AddComponent<Select_backBtn>();

        GameObject quit = Build.Obj("Panel_Quit", r);
        Animate(Build.Obj("Quit_Parent", quit.transform));
        GameObject black = Build.Obj("black", Build.Obj("QuitScene", quit.transform).transform, false);
        black.AddComponent<UI_hideSelf>();
        Build.Obj("ConfirmBtn", black.transform).AddComponent<ConfirmBtn>();
        Build.Obj("CancelBtn", black.transform).AddComponent<CancelBtn>();

        GameObject loading = Build.Obj("Panel", r);
        Build.Obj("Texture", loading.transform, hidden);
        Build.Obj("Bg", loading.transform, hidden);
        foreach (string scene in new[] { "Panel_Set/SettingScene1", "Panel_Set/SettingScene2", "Panel_Help/Help", "Panel_LevelChoose/LevelChoose1", "Panel_LevelChoose/LevelChoose2", "Panel_SelectCountry/SeletCountry" })
        {
            r.Find(scene + "/GameObject").localPosition = hidden;
        }

        GameObject view = Build.Obj("Camera_viewUI");
        Animate(view);
        GameObject own = Build.Obj("SelectCountOffset", view.transform);
        GameObject opp = Build.Obj("SelectOpponentOffset", view.transform);
        for (int i = 1; i <= 10; i++)
        {
            Build.Obj("No1_Item" + i, own.transform).AddComponent<ItemBtn>();
            GameObject item = Build.Obj("No2_Item" + i, opp.transform);
            item.AddComponent<ItemBtn>();
            if (i > 1) Build.Obj("No2_Lock" + i, item.transform);
        }

        root.AddComponent<UI_Playing>();
    }

    // Panel/Scene/GameObject (the panel made once), with the panel's animator beside the scene.
    static Transform Group(Transform root, string panel, string animator, string scene)
    {
        Transform p = root.Find(panel) ?? Build.Obj(panel, root).transform;
        if (animator != null) Animate(Build.Obj(animator, p));
        return Build.Obj("GameObject", Build.Obj(scene, p).transform).transform;
    }

    static void Animate(GameObject go) => go.AddComponent<Animator>().behaviours.Add(new ParametersReset());

    static void Empty()
    {
        Build.Obj("EmptyScene").AddComponent<EmptyScene>();
    }
}
