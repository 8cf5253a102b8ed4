/*
 * Plays GameScene and LevelSelect through Host commands and checks the printed screen. Output also
 * captures the log and sound lines that the stubs write to the console. Play and Output are shared
 * with the other test classes, and Src points every test that does not save at the src folder
 * itself.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// GameScene as the example host builds it, played by taps.
/// </summary>
public class GameSceneTests
{
    /// <summary>
    /// AppContext.BaseDirectory is the build output folder; with the usual
    /// bin/configuration/framework layout under the test project, four levels up is the folder that
    /// holds both tests and src.
    /// </summary>
    public static readonly string Src = Path.Combine(AppContext.BaseDirectory, "../../../../src");

    public static string Play(params string[] commands)
    {
        string screen = "";
        // Each command's screen replaces the last, so only the final one is returned, and no
        // commands gives an empty string.
        foreach (string command in commands) screen = Host.Run(command);
        return screen;
    }

    /// <summary>
    /// What the commands print besides the screens: logs and sounds.
    /// </summary>
    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The finally puts the console back even when a command throws, so later tests do not
        // write into this StringWriter.
        try { Play(commands); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void Level0IsWonByTapsWithItsTeachObjectAndUnlocksLevel1()
    {
        Host.Start(Src, "LevelSelect");
        string screen = Play("call LevelSelectMgr.Select 0", "tap 4 6", "tap 6 6", "tap 4 4", "tap 5 4", "tap 6 6", "tap 5 6");
        Assert.Contains(" 6 # # # o R o # # #", screen);
        Assert.Contains("result: 获胜", screen);
        Assert.Contains("shown: Teach0(Clone)\n", screen);
        // The result sound is written during wait 2, after which the Win panel shows beside
        // Teach0.
        Assert.Contains("sound: result", Output("wait 2"));
        Assert.Contains("shown: Teach0(Clone) Win(Clone)", Host.Screen());
        Assert.Contains("level 1: Level1\n", Host.Run("scene LevelSelect"));
    }

    [Fact]
    public void RunningOutOfStepsLoses()
    {
        Host.Start(Src, "GameScene");
        string screen = Play("tap 4 6", "tap 5 6", "tap 4 4", "tap 5 4", "tap 5 6", "tap 4 6", "wait 2");
        Assert.Contains("shown: Teach0(Clone) Lose(Clone)", screen);
        Assert.Equal(0, PlayerPrefs.GetInt(DataDef.MAX_LEVEL_NUM));
    }

    [Fact]
    public void CapturingTheLastEnemyPieceLosesAndIsNoLongerUndone()
    {
        PlayLevel1();
        string screen = Play("tap 3 9", "tap 4 7", "tap 5 3", "tap 5 4", "tap 7 9", "tap 6 9", "tap 5 4", "tap 5 5", "tap 4 7", "tap 5 5");
        Assert.Contains(" 5 # # # # H # # # #", screen);
        Assert.Contains("result: 失败", screen);
        // After the loss, Undo leaves the board as it was.
        Assert.Contains(" 5 # # # # H # # # #", Host.Run("call GameCtrl.Undo"));
    }

    [Fact]
    public void UndoPutsACapturedPieceAndTheCampBack()
    {
        PlayLevel1();
        string screen = Play("tap 3 9", "tap 4 7", "tap 5 3", "tap 5 4", "tap 4 7", "tap 5 5", "tap 5 4", "tap 5 5");
        Assert.Contains(" 4 # # # # o # # # #\n 5 # # # # p # # # #", screen);
        Assert.Contains("steps: 1  camp: 红", screen);
        // Undo gives back the step and the turn: steps 1 on red become 2 on black, and H returns
        // to (5,5).
        screen = Host.Run("call GameCtrl.Undo");
        Assert.Contains(" 4 # # # # p # # # #\n 5 # # # # H # # # #", screen);
        Assert.Contains("steps: 2  camp: 黑", screen);
        screen = Play("call GameCtrl.Undo", "call GameCtrl.Undo");
        Assert.Contains(" 3 # # # # p # # # #\n 4 # # # # . # # # #\n 5 # # # # . # # # #", screen);
        Assert.Contains(" 7 # # # H # # # # #", screen);
        Assert.Contains("steps: 4  camp: 黑", screen);
    }

    [Fact]
    public void ATapOffTheBoardKeepsTheSelection()
    {
        Host.Start(Src, "GameScene");
        Assert.Contains(" 6 # # # R + + # # #", Play("tap 4 6", "tap 0 6"));
        // (1,6) is a '#' square on the board, and tapping it clears the '+' marks that the tap at
        // (0,6) kept.
        Assert.Contains(" 6 # # # R . . # # #", Host.Run("tap 1 6"));
    }

    [Fact]
    public void OnATallerScreenTheCameraGrowsAndTapsStillHitTheirSquare()
    {
        UnityEngine.Screen.height = 2340;
        try
        {
            Host.Start(Src, "GameScene");
            // 10 * 2340 / 1920 = 12.1875. The stub's ScreenToWorldPoint then gives 2 * 12.1875 /
            // 2340 ≈ 0.0104 world units per pixel, the same as 2 * 10 / 1920 at the usual height.
            Assert.Equal(10 * 2340 / 1920f, Camera.main.orthographicSize, 3);
            Assert.Contains(" 6 # # # R + + # # #", Host.Run("tap 4 6"));
        }
        finally
        {
            // Screen.height is static, so it is put back for the tests that follow.
            UnityEngine.Screen.height = 1920;
        }
    }

    [Fact]
    public void BlockedSquaresDrawTheirCornersFromTheirNeighbours()
    {
        Host.Start(Src, "GameScene");
        CantReachView open = GameView.Instance.listCantReach[ChessBoard.GetIndex(new Vector2(5, 4))].GetComponent<CantReachView>();
        CantReachView blocked = GameView.Instance.listCantReach[ChessBoard.GetIndex(new Vector2(1, 1))].GetComponent<CantReachView>();
        Assert.True(open.rightUpObj[0].activeSelf && open.rightDownObj[0].activeSelf);
        Assert.False(open.leftUpObj[0].activeSelf || open.leftUpObj[1].activeSelf);
        Assert.True(blocked.leftUpObj[1].activeSelf && blocked.rightDownObj[2].activeSelf);
        Assert.False(blocked.rightDownObj[1].activeSelf);
    }

    [Fact]
    public void ButtonsPlayTheirSounds()
    {
        Host.Start(Src, "GameScene");
        string output = Output("call NormalEvent.ButtonEff", "call NormalEvent.ChessEff");
        Assert.Contains("sound: button\n", output);
        Assert.Contains("sound: chess\n", output);
    }

    private static void PlayLevel1()
    {
        Host.Start(Src, "LevelSelect");
        // LevelRet.All runs first because level 1 starts locked, and Select 1 would otherwise be
        // refused.
        Play("call LevelRet.All", "call LevelSelectMgr.Select 1");
    }
}
