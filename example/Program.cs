// Plays the part of Unity's player for the game's two scenes: it builds the objects that the scenes
// hold, fills their inspector fields, runs the frames, then calls each job once as the game's own
// scripts would.
using System;
using UnityEngine;

/// <summary>
/// Each step builds its objects before the frames that need them. AddComponent sends Awake at once,
/// and Player.RunFrame sends Start on the next frame, so inspector fields filled between the two
/// are in place when Start runs.
/// </summary>
class Program
{
    /// <summary>
    /// GUI.DrawTexture prints the texture's name, so naming each blank texture shows in the output
    /// which one a frame drew.
    /// </summary>
    static Texture Blank(string name, int width, int height)
    {
        return new Texture2D(width, height) { name = name };
    }

    /// <summary>
    /// Called after each Set or Reset call, so the printed lines show which of these values that
    /// call changed.
    /// </summary>
    static void PrintCameras(CameraController cameras)
    {
        Camera main = cameras.MainCamera;
        Console.WriteLine("main camera: depth " + main.depth + ", clip " + main.nearClipPlane + " to " + main.farClipPlane
            + ", orthographic " + main.orthographic + ", position " + main.transform.localPosition + "; UI camera: depth " + cameras.UICamera.depth);
    }

    /// <summary>
    /// A finished bar's item is destroyed, which takes it out of the scene, so FindObjectOfType
    /// gives null and the line shows "(detached)". The value is printed with two decimals.
    /// </summary>
    static void PrintBar(string label, ProgressCntrol bar)
    {
        ProgressItem item = UnityEngine.Object.FindObjectOfType<ProgressItem>();
        Console.WriteLine(label + ": value " + (item == null ? "(detached)" : item.Value.ToString("F2")) + ", IsEnd " + bar.IsEnd() + ", IsFinish " + bar.IsFinish());
    }

    static void Main()
    {
        Console.WriteLine("== The logo scene");
        // Moves Screen from its starting 960 by 540 to 1280 by 720, the size given to the logo
        // textures below.
        Screen.SetResolution(1280, 720, false);
        LogoGUI logo = new GameObject("Logo").AddComponent<LogoGUI>();
        logo.m_Logos = new[] { Blank("logo_company", 1280, 720), Blank("logo_game", 1280, 720) };
        logo.BigHeadTexArr = new[] { Blank("head_0", 64, 64), Blank("head_1", 64, 64), Blank("head_2", 64, 64), Blank("head_3", 64, 64) };
        logo.ChickenTexArr = new[] { Blank("chicken_0", 32, 32), Blank("chicken_1", 32, 32) };
        logo.LoadingTex = Blank("loading", 256, 32);
        logo.BackGround0Tex = Blank("bar_frame", 600, 40);
        logo.BackGround1Tex = Blank("bar_cover", 580, 24);
        logo.SliderTex = Blank("bar_slider", 580, 24);
        logo.m_ShowLoadingBar = true;
        // The loop runs while AsynInfo is null or not yet done. Each running load gains 0.25
        // progress a frame, so it is done on the fourth frame after it starts (0.25, 0.5, 0.75,
        // 1). That frame also empties the scene and takes the logo object away.
        for (int frame = 1; logo.AsynInfo == null || !logo.AsynInfo.isDone; frame++)
        {
            Console.WriteLine("-- frame " + frame + (logo.AsynInfo == null ? "" : ", load progress " + logo.AsynInfo.progress));
            Player.RunFrame(0.5f);
        }

        // The finished load emptied the scene, so every object from here on is new. Awake makes
        // each singleton below point at these objects.
        Console.WriteLine("== The game scene");
        GameObject root = new GameObject("UI Root");
        CameraController cameras = root.AddComponent<CameraController>();
        cameras.MainCamera = new GameObject("Main Camera").AddComponent<Camera>();
        cameras.UICamera = new GameObject("UI Camera").AddComponent<Camera>();
        root.AddComponent<GameUIController>();
        root.AddComponent<UILogic>();
        PayManager pay = root.AddComponent<PayManager>();
        // Keys and Values are matched by index: GetValueByKey looks up Item9's index, 2, and
        // returns "big gift pack". A key that is not in Keys gives index -1, and indexing Values
        // with it throws.
        pay.ShopItemMap.Keys.AddRange(new[] { PayType.Item1, PayType.Item2, PayType.Item9 });
        pay.ShopItemMap.Values.AddRange(new[] { "coins x100", "revive", "big gift pack" });
        new GameObject("IAP Pop").AddComponent<IAPPopLogic>();
        PopPackageStarRotate star = new GameObject("Star").AddComponent<PopPackageStarRotate>();
        // The first of these frames also sends Start to every behaviour added above.
        for (int frame = 0; frame < 5; frame++)
            Player.RunFrame(1f / 60f);
        Console.WriteLine("star angle after 5 frames: " + star.transform.localEulerAngles);

        Console.WriteLine("== The cameras");
        // Each Set is followed by its Reset, so the second print of each pair shows the values the
        // Reset leaves.
        cameras.MainPanelRoleSetCamera();
        PrintCameras(cameras);
        cameras.MainPanelRoleResetCamera();
        PrintCameras(cameras);
        cameras.CharacterPanelRoleSetCamera();
        PrintCameras(cameras);
        cameras.CharacterPanelRoleResetCamera();
        PrintCameras(cameras);

        Console.WriteLine("== A time bar of 2 s, paused in frames 4 to 6");
        // The tests treat type 1 as a time bar whose value is the seconds counted over the
        // condition. Here that is 2 s, with an item attached as soon as the bar is built.
        ProgressCntrol timeBar = new ProgressCntrol(1, 2f);
        for (int frame = 1; !timeBar.IsFinish(); frame++)
        {
            Player.RunFrame(0.3f);
            // The pause is set after the frame and before bar.Update, so the Updates of frames 4
            // to 6 see it. If, as the tests expect, paused Updates count nothing, then 0.3 s a
            // frame gives 0.9 after frame 3 and 2.1 at frame 10, where the bar ends and the loop
            // stops.
            GameUIController.m_pIns.m_PauseGame = frame >= 4 && frame <= 6;
            timeBar.Update();
            PrintBar("frame " + frame + (GameUIController.m_pIns.m_PauseGame ? " (paused)" : ""), timeBar);
        }

        Console.WriteLine("== A distance bar of 100 from the record 250");
        // As the tests expect, the value is (distance - 250) / 100: 270 gives 0.20, 300 gives
        // 0.50, 330 gives 0.80, and 350 ends the bar.
        ProgressCntrol distanceBar = new ProgressCntrol(2, 100f, 250f);
        foreach (float distance in new[] { 270f, 300f, 330f, 350f })
        {
            distanceBar.Update(distance);
            PrintBar("distance " + distance, distanceBar);
        }

        Console.WriteLine("== The game mode");
        // The tests expect only the check matching the current mode to answer true, so only PK is
        // printed as True here.
        GameModeControl.m_pIns.CurGameMode = GAME_MODE.PK_MODE;
        GameModeControl mode = GameModeControl.m_pIns;
        Console.WriteLine(mode.CurGameMode + ": rank " + mode.IsInRankMode() + ", level " + mode.IsInLevelMode() + ", endless " + mode.IsInEndlessMode()
            + ", PK " + mode.IsInPKMode() + ", qinzi " + mode.IsInQinZiMode());

        Console.WriteLine("== The panel history");
        // The tests expect re-entering INIT_PANEL to move it to the end, leaving LOTTERY_PANEL
        // then INIT_PANEL. Going back from LOTTERY_PANEL clears inLottorPanel, and going back from
        // an empty history gives INIT_PANEL.
        PanelHistoryLst history = new PanelHistoryLst();
        history.EnQueue(PANEL_NAME.INIT_PANEL);
        history.EnQueue(PANEL_NAME.LOTTERY_PANEL);
        UILogic.m_pIns.inLottorPanel = true;
        history.EnQueue(PANEL_NAME.INIT_PANEL);
        Console.Write("entered INIT_PANEL, LOTTERY_PANEL, INIT_PANEL:\n" + history);
        Console.WriteLine("last " + history.GetLastPanel());
        Console.WriteLine("back from " + history.ExQueue());
        Console.WriteLine("back from " + history.ExQueue() + ", inLottorPanel " + UILogic.m_pIns.inLottorPanel);
        Console.WriteLine("back from an empty history: " + history.ExQueue());

        Console.WriteLine("== The tweens");
        UIPlayTween openTween = new GameObject("Open Button").AddComponent<UIPlayTween>();
        UIPlayTween closeTween = new GameObject("Close Button").AddComponent<UIPlayTween>();
        // Both tweens are registered before DisableTween and OpenTween, which switch enabled on
        // every registered tween.
        InitPanelData.m_pIns.RegistTween(openTween);
        InitPanelData.m_pIns.RegistTween(closeTween);
        InitPanelData.m_pIns.DisableTween();
        Console.WriteLine("disabled: " + openTween.enabled + ", " + closeTween.enabled);
        InitPanelData.m_pIns.OpenTween();
        Console.WriteLine("opened: " + openTween.enabled + ", " + closeTween.enabled);

        Console.WriteLine("== The wheel's stop angles");
        // The tests expect award 0 to give 75, award 5 to give -75 and award 10 to give 135.
        for (int award = 0; award < 12; award++)
            Console.WriteLine("award " + award + ": " + WheelAwardTools.GetAngle(award));
    }
}
