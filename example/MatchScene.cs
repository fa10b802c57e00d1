// The match scene, one builder for the classic, second-menu and challenge scenes. Table top at
// y 1.25, z -0.5..1.65, x +-0.85, net at z 0.58; colliders are world-space boxes.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Match()
    {
        GameObject cam = Build.Obj("Main Camera", null, new Vector3(0f, 2.65f, -2.55f));
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraController>();
        cam.transform.LookAt(new Vector3(0f, 1.25f, 0.6f));

        // Scenery first: GameController.Awake merges it.
        var grey = new Material { name = "Scenery" };
        GameObject scenery = Build.Obj("Scenery");
        scenery.AddComponent<CombineMeshRender>();
        Build.Model("Net", scenery.transform, new Vector3(0f, 1.32f, 0.58f), grey);
        Build.Model("Barrier", scenery.transform, new Vector3(0f, 0.3f, 5f), grey);
        Build.Model("Stand", scenery.transform, new Vector3(4f, 0.5f, 0.6f), grey);

        var floors = new Material[10];
        for (int i = 0; i < floors.Length; i++) floors[i] = new Material { name = "Floor" + (i + 1) };
        Build.Model("Plane", Build.Obj("Model").transform, new Vector3(0f, 0.2f, 0.6f), floors[0]);

        Box("Table", new Vector3(0f, 1.15f, 0.575f), new Vector3(1.7f, 0.2f, 2.15f), false).AddComponent<PlaneController>();
        Box("OutJudge", new Vector3(0f, 0.7f, 0.575f), new Vector3(12f, 0.6f, 16f), true).AddComponent<PlaneController>().index = Index.index_01;
        Box("Floor", new Vector3(0f, 0.2f, 0.575f), new Vector3(12f, 0.2f, 16f), true).AddComponent<PlaneController>().index = Index.index_02;
        Box("TouchPlane", new Vector3(0f, 1.55f, 0f), new Vector3(6f, 0.02f, 8f), true).layer = 11;

        GameObject player = Box("Player", new Vector3(0f, 1.55f, -0.74f), new Vector3(0.3f, 0.4f, 0.1f), true);
        player.tag = "Player";
        player.AddComponent<PlayerPosChangeController>();
        player.AddComponent<PlayerMoveController>();
        GameObject enemy = Box("Enemy", new Vector3(0f, 1.55f, 2f), new Vector3(0.3f, 0.4f, 0.1f), true);
        enemy.tag = "Enemy";
        enemy.AddComponent<EnemyController>();
        Build.Obj("Init_point_Player", null, new Vector3(0f, 1.45f, -0.55f));
        Build.Obj("Init_point_Enemy", null, new Vector3(0f, 1.45f, 1.7f));
        Build.Obj("DesPoint", null, new Vector3(0f, 1.25f, 1.2f));

        Build.Audio();
        Build.Obj("Shadow").AddComponent<ShadowFollowBall>();

        // The ball prefab sits under an inactive holder, so only its clones wake.
        GameObject ball = Build.Obj("PingPong", Build.Obj("Prefabs", null, false).transform);
        ball.AddComponent<Rigidbody>().isKinematic = true;
        ball.AddComponent<SphereCollider>().radius = 0.03f;
        ball.AddComponent<TrailRenderer>();
        ball.AddComponent<ParticleSystem>();
        ball.AddComponent<BallController>();
        GameObject projector = Build.Obj("Projector", ball.transform);
        projector.AddComponent<Projector>();
        projector.AddComponent<ProjectorCheck>();
        Build.Obj("ObjectPool").AddComponent<ObjectPool>().ballPrefab = ball;

        Build.Obj("GameController").AddComponent<GameController>().color = floors;

        Canvas();
    }

    static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger)
    {
        GameObject go = Build.Obj(name, null, position);
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    // The canvas: GameUIManager and its panels, all inactive until it shows them.
    static void Canvas()
    {
        GameObject canvas = Build.Ui("Canvas", null);
        Build.Ui("EventSystem", canvas.transform).AddComponent<EventSystem>();
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<GraphicRaycaster>();
        var ui = canvas.AddComponent<GameUIManager>();
        bool challenge = WhichScene.isChallengeScene();

        ui.gamePanel = Build.Ui("Game", canvas.transform, false).transform;
        var game = ui.gamePanel.gameObject.AddComponent<GamePanelCtrl>();
        var flags = new Sprite[10];
        for (int i = 0; i < flags.Length; i++) flags[i] = new Sprite { name = "Flag" + (i + 1) };
        Build.Set(game, "_flagArr", flags);
        Transform best = Build.Image("BestBG", ui.gamePanel, challenge).transform;
        Build.Text("ScoreLab", best, "SCORE");
        Build.Text("CurrentScore", best, "0");
        Build.Text("BestLab", best, "BEST");
        Build.Text("BestScore", best, "0");
        foreach (string side in new[] { "Player", "Enemy" })
        {
            Transform info = Build.Image(side + "InfoBG", ui.gamePanel, !challenge).transform;
            Build.Text(side + "Score", info, "0");
            Build.Image("SpinFlag", Build.Image(side + "Spin", info).transform, false);
            Build.Image(side + "Country", info);
        }
        Build.Button("PauseBtn", ui.gamePanel, game.onPauseBtnClk, 1230f, 670f, 80f, 80f);

        ui.pausePanel = Build.Ui("Pause", canvas.transform, false).transform;
        var pause = ui.pausePanel.gameObject.AddComponent<PausePanelCtrl>();
        Build.Button("ResumeBtn", ui.pausePanel, pause.onResumeBtnClk, 640f, 440f, 240f, 70f);
        Build.Button("HomeBtn", ui.pausePanel, pause.onHomeBtnClk, 640f, 360f, 240f, 70f);
        Build.Button("RetryBtn", ui.pausePanel, pause.onRetryBtnClk, 640f, 280f, 240f, 70f);

        ui.msgPanel = Build.Ui("Msg", canvas.transform, false).transform;
        ui.msgPanel.gameObject.AddComponent<MsgPanelCtrl>();
        foreach (string msg in new[] { "GameStartImg", "ChangeServiceImg", "GamePointImg", "GameContinueImg", "UnLockAllImg", "UnLockNextImg" })
        {
            Build.Image(msg, ui.msgPanel).GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        }

        ui.overPanel = Build.Ui("Over", canvas.transform, false).transform;
        var over = ui.overPanel.gameObject.AddComponent<OverPanelCtrl>();
        Build.Button("HomeBtn", ui.overPanel, over.onHomeBtnClk, 560f, 300f, 140f, 70f);
        Build.Button("RetryBtn", ui.overPanel, over.onRetryBtnClk, 720f, 300f, 140f, 70f);

        ui.passPanel = Build.Ui("Pass", canvas.transform, false).transform;
        var pass = ui.passPanel.gameObject.AddComponent<PassPanelCtrl>();
        Build.Button("HomeBtn", ui.passPanel, pass.onHomeBtnClk, 480f, 300f, 140f, 70f);
        Build.Button("RetryBtn", ui.passPanel, pass.onRetryBtnClk, 640f, 300f, 140f, 70f);
        Build.Button("NextBtn", ui.passPanel, pass.onNextBtnClk, 800f, 300f, 140f, 70f);

        ui.revivePanel = Build.Ui("Revive", canvas.transform, false).transform;
        var revive = ui.revivePanel.gameObject.AddComponent<RevivePanelCtrl>();
        Transform reviveBG = Build.Image("ReviveBG", ui.revivePanel).transform;
        Build.Button("XBtn", reviveBG, revive.onNoBtnClk, 880f, 520f, 70f, 70f);
        Build.Button("ReviveBtn", reviveBG, revive.onYesBtnClk, 640f, 360f, 200f, 200f);
    }
}
