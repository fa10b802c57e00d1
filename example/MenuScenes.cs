// The menu scenes: the boot screen, the main menu, and the second menu with its splash.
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

    static void MainMenu() { }

    static void LoadingUI() { }

    static void SecondMenu() { }

    static void Empty() { }
}
