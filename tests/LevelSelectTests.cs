/*
 * Checks, from the LevelSelect scene, which levels may be chosen and what LevelRet's two calls do
 * to the locks and the current level.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// LevelSelect as the example host builds it: the choice of a level and LevelRet.
/// </summary>
public class LevelSelectTests
{
    [Fact]
    public void ALockedLevelIsRefusedAndAnUnlockedOnePlays()
    {
        Host.Start(GameSceneTests.Src, "LevelSelect");
        Assert.Contains("level 1: Level1 (locked)\n", Host.Screen());
        // A refused choice leaves the host on LevelSelect, and level 2 is refused the same way as
        // the locked level 1.
        Assert.Contains("scene: LevelSelect", Host.Run("call LevelSelectMgr.Select 1"));
        Assert.Contains("scene: LevelSelect", Host.Run("call LevelSelectMgr.Select 2"));
        string screen = Host.Run("call LevelSelectMgr.Select 0");
        Assert.Contains("scene: GameScene", screen);
        Assert.Contains("level: Level0", screen);
        Assert.Equal(0, PlayerPrefs.GetInt(DataDef.CURRENT_LEVEL_NUM));
    }

    [Fact]
    public void AllUnlocksEveryLevelAndRetLocksAllButTheFirst()
    {
        Host.Start(GameSceneTests.Src, "LevelSelect");
        Assert.Contains("level 1: Level1\n", Host.Run("call LevelRet.All"));
        Assert.Contains("level: Level1", Host.Run("call LevelSelectMgr.Select 1"));
        Assert.Equal(1, PlayerPrefs.GetInt(DataDef.CURRENT_LEVEL_NUM));
        // Ret relocks level 1, and the current level prints as -1.
        string screen = GameSceneTests.Play("scene LevelSelect", "call LevelRet.Ret");
        Assert.Contains("level 0: Level0\nlevel 1: Level1 (locked)\ncurrent level: -1", screen);
        Assert.Equal(SceneKind.SELECT, UIManager.Instance.sceneKind);
    }
}
