// The scenes, registered by the names the scripts load them by. The builders are in
// MenuScenes.cs and MatchScene.cs.
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene(GameData.SCENE_MAIN_EN, MainMenu);
        Engine.RegisterScene(GameData.SCENE_MAIN_CN, MainMenu);
        Engine.RegisterScene("Loading_UI", LoadingUI);
        Engine.RegisterScene("Scene_UI", SecondMenu);
        Engine.RegisterScene("Empty", Empty);
        foreach (string name in new[] { GameData.SCENE_CLASSIC_EN, GameData.SCENE_CLASSIC_CN, "Scene_Game_English", "Scene_Game_Chinese", GameData.SCENE_CHALLENGE_EN, GameData.SCENE_CHALLENGE_CN })
        {
            Engine.RegisterScene(name, Match);
        }
    }
}
