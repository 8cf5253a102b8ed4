/*
 * Holds shared string constants: stored-setting key names, scene names, and the labels for a win
 * and a loss.
 */
using UnityEngine;

public class DataDef
{
    /// <summary>
    /// This value matches the literal key that GameModel.Init reads the current level id from.
    /// </summary>
    public const string CURRENT_LEVEL_NAME = "currentLevel";
    public const string MAX_LEVEL_NUM = "maxLevelNum";
    public const string CURRENT_LEVEL_NUM = "currentLevelNum";

    public const string GAME_SCENE_NAME = "GameScene";
    public const string SELECT_SCENE_NAME = "LevelSelect";
    public const string MAIN_SCENE_NAME = "MainScene";
    public const string DESIGNER_SCENE_NAME = "LevelDesigner";
    public const string DESIGNER_SCENE_NAME1 = "LevelDesigner 1";

    public const string HAS_BGM = "hasBgm";
    public const string HAS_EFF = "hasEff";

    public const string WIN_TEXT = "获胜";
    public const string LOSE_TEXT = "失败";
}
