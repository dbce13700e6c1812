/*
 * Tests the game's scripts by driving them through UnityEngine's Player. Each test builds objects
 * in the shared static scene, runs frames with Player.RunFrame, then checks what was drawn or
 * logged, the bar values, the camera settings, the panel history, the tween flags and the wheel
 * angles. Objects one test leaves behind stay in the scene until a finished level load empties it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The singletons and the stand-in's scene are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test. Awake points
    /// GameUIController.m_pIns and UILogic.m_pIns at the new objects.
    /// </summary>
    public GameTests()
    {
        GameObject root = new GameObject("UI Root");
        root.AddComponent<GameUIController>();
        root.AddComponent<UILogic>();
    }

    static Texture[] Blanks(string name, int count)
    {
        Texture[] textures = new Texture[count];
        for (int i = 0; i < count; i++)
            textures[i] = new Texture2D(64, 64) { name = name + i };
        return textures;
    }

    /// <summary>
    /// Captures everything one frame writes, such as the DrawTexture lines. The finally block puts
    /// Console.Out back even if a frame throws, so later output still reaches the console.
    /// </summary>
    static string RunFrame(float deltaTime)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Player.RunFrame(deltaTime); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Gives the first ProgressItem in the scene, or null once a finished bar has destroyed its
    /// item.
    /// </summary>
    static ProgressItem BarItem()
    {
        return UnityEngine.Object.FindObjectOfType<ProgressItem>();
    }

    /// <summary>
    /// The frame sets Time.deltaTime before bar.Update runs, the same order the example uses.
    /// </summary>
    static void Tick(ProgressCntrol bar, float deltaTime)
    {
        Player.RunFrame(deltaTime);
        bar.Update();
    }

    [Fact]
    public void LogoScreenShowsTheLogosInTurnThenLoadsTheGameWithATip()
    {
        LogoGUI logo = new GameObject("Logo").AddComponent<LogoGUI>();
        logo.m_Logos = Blanks("logo", 3);
        logo.BigHeadTexArr = Blanks("head", 4);
        logo.ChickenTexArr = Blanks("chicken", 2);
        logo.LoadingTex = logo.BackGround0Tex = logo.BackGround1Tex = logo.SliderTex = Blanks("bar", 1)[0];
        logo.m_ShowLoadingBar = true;

        // With 1 s frames, the first four frames are expected to draw these logos first, the
        // second logo on two frames in a row.
        string[] expected = { "logo0", "logo1", "logo1", "logo2" };
        foreach (string shown in expected)
            Assert.StartsWith("DrawTexture " + shown + " ", RunFrame(1f));
        Assert.Null(logo.AsynInfo);
        // The loading has not started after the logos; the fifth frame is expected to draw a tip
        // texture, TIPS_1 to TIPS_20, and start the load.
        Assert.Matches(@"DrawTexture TIPS_([1-9]|1\d|20) ", RunFrame(1f));
        // Running until the load is done also empties the scene before the second case.
        while (!logo.AsynInfo.isDone)
            Player.RunFrame(1f);

        LogoGUI noLogos = new GameObject("Logo").AddComponent<LogoGUI>();
        // With no logos at all, a single frame is expected to start the load.
        noLogos.m_Logos = noLogos.BigHeadTexArr = noLogos.ChickenTexArr = new Texture[0];
        Player.RunFrame(1f);
        Assert.NotNull(noLogos.AsynInfo);
        while (!noLogos.AsynInfo.isDone)
            Player.RunFrame(1f);
    }

    [Fact]
    public void CamerasSwitchForTheMainAndTheCharacterPanels()
    {
        CameraController cameras = new GameObject("Cameras").AddComponent<CameraController>();
        Camera main = cameras.MainCamera = new GameObject("Main Camera").AddComponent<Camera>();
        Camera ui = cameras.UICamera = new GameObject("UI Camera").AddComponent<Camera>();

        CameraController.m_pIns.MainPanelRoleSetCamera();
        // The tuple holds the main camera's near plane, far plane and depth, then the UI camera's
        // depth.
        Assert.Equal((0.3f, 60f, 0f, 1f), (main.nearClipPlane, main.farClipPlane, main.depth, ui.depth));
        CameraController.m_pIns.MainPanelRoleResetCamera();
        Assert.Equal((-3f, 10f, 1f, 0f), (main.nearClipPlane, main.farClipPlane, main.depth, ui.depth));
        CameraController.m_pIns.CharacterPanelRoleSetCamera();
        Assert.True(main.orthographic);
        Assert.Equal(-44.7f, main.transform.localPosition.x);
        CameraController.m_pIns.CharacterPanelRoleResetCamera();
        Assert.Equal((0f, 0.072f, -2f), (main.transform.localPosition.x, main.transform.localPosition.y, main.transform.localPosition.z));
    }

    [Fact]
    public void TimeBarItemFollowsTheTimeThenEndsAndIsDetached()
    {
        // With a 1 s condition, 0.4 s gives a value of 0.4, 0.8 s has not ended, and 1.2 s ends
        // and finishes the bar, detaching its item.
        ProgressCntrol bar = new ProgressCntrol(1, 1f);
        ProgressItem item = BarItem();
        Tick(bar, 0.4f);
        Assert.Equal(0.4f, item.Value, 3);
        Tick(bar, 0.4f);
        Assert.False(bar.IsEnd());
        Tick(bar, 0.4f);
        Assert.True(bar.IsEnd());
        Assert.True(bar.IsFinish());
        Assert.Null(BarItem());

        // Two 0.5 s ticks sum to exactly 1.0 in float, which checks that reaching the condition
        // ends the bar, not only passing it.
        ProgressCntrol exact = new ProgressCntrol(1, 1f);
        Tick(exact, 0.5f);
        Tick(exact, 0.5f);
        Assert.True(exact.IsEnd());
    }

    [Fact]
    public void TimeBarFreezesWhilePausedAndAddConditionLengthensIt()
    {
        ProgressCntrol bar = new ProgressCntrol(1, 1f);
        ProgressItem item = BarItem();
        // The paused tick counts nothing. AddCondition then raises the condition to 2, so 1.5 s
        // gives 0.75, and 0.6 s more makes 2.1, which ends the bar.
        GameUIController.m_pIns.m_PauseGame = true;
        Tick(bar, 0.5f);
        Assert.Equal(0f, item.Value);
        GameUIController.m_pIns.m_PauseGame = false;
        bar.AddCondition(1f);
        Tick(bar, 1.5f);
        Assert.Equal(0.75f, item.Value, 3);
        Assert.False(bar.IsEnd());
        Tick(bar, 0.6f);
        Assert.True(bar.IsEnd());
    }

    [Fact]
    public void ProgressRootIsLoadedOnlyWhenNoneIsAndFinishDetachesOnlyOnce()
    {
        // With no ProgressManager, the first bar is expected to load one; the second bar must
        // reuse that same instance.
        ProgressManager.m_pIns = null;
        ProgressCntrol first = new ProgressCntrol(1, 1f);
        ProgressManager loaded = ProgressManager.m_pIns;
        first.Finish();
        ProgressCntrol second = new ProgressCntrol(1, 1f);
        Assert.NotNull(loaded);
        Assert.Same(loaded, ProgressManager.m_pIns);

        // A second Finish on the first bar must leave the second bar's item in place; only the
        // second bar's own Finish removes it.
        first.Finish();
        Assert.NotNull(BarItem());
        second.Finish();
        Assert.Null(BarItem());
    }

    [Fact]
    public void DistanceBarCountsFromTheRecordAndEndsAtTheCondition()
    {
        ProgressCntrol bar = new ProgressCntrol(2, 100f, 250f);
        ProgressItem item = BarItem();
        // (300 - 250) / 100 gives 0.5; 349 is short of 250 + 100, and 350 reaches it.
        bar.Update(300f);
        Assert.Equal(0.5f, item.Value);
        bar.Update(349f);
        Assert.False(bar.IsEnd());
        bar.Update(350f);
        Assert.True(bar.IsEnd());
        Assert.True(bar.IsFinish());
    }

    [Fact]
    public void GameModeChecksAnswerOnlyForTheCurrentMode()
    {
        GameModeControl control = GameModeControl.m_pIns;
        // The check array follows the enum's order, so for each mode exactly the check at that
        // mode's value is expected to be true.
        foreach (GAME_MODE mode in Enum.GetValues(typeof(GAME_MODE)))
        {
            control.CurGameMode = mode;
            bool[] checks = { control.IsInRankMode(), control.IsInLevelMode(), control.IsInEndlessMode(), control.IsInPKMode(), control.IsInQinZiMode() };
            for (int i = 0; i < checks.Length; i++)
                Assert.Equal(i == (int)mode, checks[i]);
        }
    }

    [Fact]
    public void PanelHistoryGoesBackToTheLastPanelEntered()
    {
        PanelHistoryLst history = new PanelHistoryLst();
        history.EnQueue(PANEL_NAME.INIT_PANEL);
        history.EnQueue(PANEL_NAME.LOTTERY_PANEL);
        Assert.Equal(PANEL_NAME.LOTTERY_PANEL, history.GetLastPanel());
        Assert.Equal(PANEL_NAME.LOTTERY_PANEL, history.ExQueue());
        Assert.Equal(PANEL_NAME.INIT_PANEL, history.GetLastPanel());
    }

    [Fact]
    public void PanelHistoryMovesAReenteredPanelClearsTheLotteryFlagAndFallsBackToInit()
    {
        PanelHistoryLst history = new PanelHistoryLst();
        history.EnQueue(PANEL_NAME.INIT_PANEL);
        history.EnQueue(PANEL_NAME.LOTTERY_PANEL);
        history.EnQueue(PANEL_NAME.INIT_PANEL);
        UILogic.m_pIns.inLottorPanel = true;
        // One name a line, oldest first; the re-entered INIT_PANEL moves to the end. The lottery
        // flag is set after entry, so only going back from LOTTERY_PANEL clears it.
        Assert.Equal("LOTTERY_PANEL\nINIT_PANEL\n", history.ToString());
        Assert.Equal(PANEL_NAME.INIT_PANEL, history.ExQueue());
        Assert.True(UILogic.m_pIns.inLottorPanel);
        Assert.Equal(PANEL_NAME.LOTTERY_PANEL, history.ExQueue());
        Assert.False(UILogic.m_pIns.inLottorPanel);
        Assert.Equal(PANEL_NAME.INIT_PANEL, history.ExQueue());
    }

    [Fact]
    public void RegisteredTweensAreDisabledAndOpened()
    {
        UIPlayTween first = new GameObject("Tween 1").AddComponent<UIPlayTween>();
        UIPlayTween second = new GameObject("Tween 2").AddComponent<UIPlayTween>();
        InitPanelData.m_pIns.RegistTween(first);
        InitPanelData.m_pIns.RegistTween(second);
        InitPanelData.m_pIns.DisableTween();
        Assert.False(first.enabled || second.enabled);
        InitPanelData.m_pIns.OpenTween();
        Assert.True(first.enabled && second.enabled);
    }

    [Fact]
    public void IapPopLogsItem9sShopEntryAtStart()
    {
        PayManager pay = new GameObject("Pay").AddComponent<PayManager>();
        pay.ShopItemMap.Keys.AddRange(new[] { PayType.Item1, PayType.Item9 });
        pay.ShopItemMap.Values.AddRange(new[] { "coins", "gift pack" });
        new GameObject("IAP Pop").AddComponent<IAPPopLogic>();
        // IAPPopLogic is expected to log Item9's value during Start, which the first frame sends.
        Assert.Contains("dsdsds:gift pack", RunFrame(0.1f));
    }

    [Fact]
    public void StarTurnsAboutZEachFrame()
    {
        PopPackageStarRotate star = new GameObject("Star").AddComponent<PopPackageStarRotate>();
        Player.RunFrame(0.1f);
        Player.RunFrame(0.5f);
        // After two frames of 0.1 s and 0.5 s, only the z angle is expected to have changed, to
        // 1.6.
        Assert.Equal((0f, 0f, 1.6f), (star.transform.localEulerAngles.x, star.transform.localEulerAngles.y, star.transform.localEulerAngles.z));
    }

    [Fact]
    public void WheelStopAngleFollowsTheAward()
    {
        Assert.Equal(75f, WheelAwardTools.GetAngle(0));
        Assert.Equal(-75f, WheelAwardTools.GetAngle(5));
    }

    [Fact]
    public void WheelStopAngleWrapsOnBothSides()
    {
        // Award 10 is expected to give 135 and award -4 to give -165.
        Assert.Equal(135f, WheelAwardTools.GetAngle(10));
        Assert.Equal(-165f, WheelAwardTools.GetAngle(-4));
    }
}
