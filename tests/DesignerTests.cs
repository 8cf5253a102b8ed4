/*
 * Drives the level designer scene through Host commands, painting a board, saving it, reloading it
 * and playing it. Each test that saves starts the host on a fresh temporary folder from
 * CopyOfResources, so its writes land there and src/Resources stays as it was.
 */
using System.IO;
using Xunit;

/// <summary>
/// Both designer scenes as the example host builds them, saving into a copy of src/Resources.
/// </summary>
public class DesignerTests
{
    private static string CopyOfResources()
    {
        // Only the files directly under src/Resources are copied, not subfolders, and the returned
        // folder is handed to Host.Start in place of src.
        string data = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(data, "Resources"));
        foreach (string file in Directory.GetFiles(Path.Combine(GameSceneTests.Src, "Resources")))
        {
            File.Copy(file, Path.Combine(data, "Resources", Path.GetFileName(file)));
        }
        return data;
    }

    [Fact]
    public void APaintedBoardIsSavedToEachSetAndLoadedBackFromTheFile()
    {
        string data = CopyOfResources();
        Host.Start(data, "LevelDesigner");
        GameSceneTests.Play("call LevelDesigner.CreateBrush 0", "mouse 1 1", "mouse 2 1", "call LevelDesigner.CreateBrush 9", "mouse 5 9",
            "call LevelDesigner.CreateBrush 7", "mouse 5 2", "call LevelDesigner.CreateBrush 15", "mouse 2 1",
            "type LevelDesigner.levelSave Mine", "type LevelDesigner.levelNum 2", "call LevelDesigner.Save 0", "call LevelDesigner.Save 1");
        Assert.Contains("allLevel: [0 Empty] 1 Level0 2 Mine 3 Level1\nallLevelBackUp: [0 Empty] 1 BackUp0 2 Mine", Host.Screen());

        // A second start on the same folder shows that the save reached the files. BackUp entry 2,
        // Mine, brings back the painted squares, with (2,1) left as '.' because brush 15 was laid
        // over brush 0 there.
        Host.Start(data, "LevelDesigner");
        string screen = GameSceneTests.Play("type LevelDesigner.allLevelBackUp 2", "call LevelDesigner.Load 1");
        Assert.Contains(" 1 # . . . . . . . .\n 2 . . . . p . . . .", screen);
        Assert.Contains(" 9 . . . . R . . . .", screen);
        screen = GameSceneTests.Play("call LevelDesigner.Clear", "type LevelDesigner.allLevel 3", "call LevelDesigner.Load 0", "call LevelDesigner.Save 0");
        Assert.Contains(" 9 # # H # . . C # #", screen);
        Assert.Contains("levelSave: Level1  levelNum: 3\nallLevel: 0 Empty 1 Level0 2 Mine [3 Level1]", screen);
        Assert.Contains("levelSave:   levelNum: 3\nallLevel: [0 Empty]", Host.Run("call LevelDesigner._SetClear"));
    }

    [Fact]
    public void TheBoardPlaysAsTheTestLevelAndIsFoundAgainByTheDesigner()
    {
        Host.Start(CopyOfResources(), "LevelDesigner 1");
        string screen = GameSceneTests.Play("call LevelDesigner.CreateBrush 9", "mouse 5 9", "call LevelDesigner.CreateBrush 7", "mouse 5 2", "call LevelDesigner.Play", "tap 5 9", "tap 5 8");
        Assert.Contains("level: 沙场点兵", screen);
        Assert.Contains(" 8 . . . . R . . . .\n 9 . . . . o . . . .", screen);
        Assert.Contains("steps: 87  camp: 黑", screen);
        screen = Host.Run("scene LevelDesigner 1");
        Assert.Contains(" 2 . . . . p . . . .", screen);
        Assert.Contains(" 9 . . . . R . . . .", screen);

        // This test runs on src itself because no Save follows. There, Level1 is entry 2 of
        // allLevel, the same entry that the first test's Mine pushed to 3.
        Host.Start(GameSceneTests.Src, "LevelDesigner");
        screen = GameSceneTests.Play("type LevelDesigner.allLevel 2", "call LevelDesigner.Load 0", "call LevelDesigner.Play", "scene LevelDesigner");
        Assert.Contains("levelSave: Level1  levelNum: 2\n", screen);
    }
}
