/*
 * Checks how GameDataManager keeps chapter progress. The first launch writes the chapter asset to
 * a Chapters file in the data folder. Saved unlocks survive a relaunch, and later launches read
 * that file rather than the asset. It also checks that chapters are replaced by ID and that
 * unknown IDs change nothing.
 */
using System.IO;
using DalbeNix;
using UnityEngine;
using Xunit;

public class GameDataTests : GameTest
{
    static GameDataManager Launch(StageObjectivesObject asset)
    {
        GameObject go = new GameObject("GameDataManager");
        go.SetActive(false);
        // The object stays inactive while the component is added, so StageObjectives is assigned
        // before the object is switched on.
        GameDataManager manager = go.AddComponent<GameDataManager>();
        manager.StageObjectives = asset;
        go.SetActive(true);
        return manager;
    }

    [Fact]
    public void TheChapterAssetIsCopiedOnceAndProgressIsReadOnTheNextLaunch()
    {
        GameDataManager first = Launch(Assets.Chapters());
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Chapters")));
        Assert.False(first.GetChapterByID(2).chapterStages[0].stageUnlocked);
        first.UnLockNextChapterFirstStage(2);
        first.UpdateChaptersDataToDatabase();
        // The first manager is destroyed and a frame passes, so the second launch starts with no
        // live first manager; the assertions below expect the second one to become the instance.
        Object.Destroy(first.gameObject);
        Engine.Frame(0.1f);

        StageObjectivesObject changed = Assets.Chapters();
        // The rename must not show, because the second launch reads chapter 1's name from the
        // saved file and so still sees Swamp Outpost.
        changed.chapterList[0].chapterName = "Renamed";
        GameDataManager second = Launch(changed);
        Assert.Same(second, GameDataManager.instance);
        Assert.True(second.GetChapterByID(2).chapterStages[0].stageUnlocked);
        Assert.Equal("Swamp Outpost", second.GetChapterByID(1).chapterName);
    }

    [Fact]
    public void ChaptersAreReplacedByIdAndUnknownIdsAreIgnored()
    {
        GameDataManager data = Launch(Assets.Chapters());
        Chapter replacement = new Chapter { chapterID = 2, chapterName = "Replaced", chapterStages = data.GetChapterByID(2).chapterStages };
        data.UpdateChapterByID(2, replacement);
        // ID 7 matches no chapter, so the list keeps its two chapters, and unlocking after chapter
        // 3 finds nothing to change.
        data.UpdateChapterByID(7, new Chapter { chapterID = 7 });
        Assert.Same(replacement, data.GetChapterByID(2));
        Assert.Equal(2, data.chaptersList.Count);
        data.UnLockNextChapterFirstStage(3);
        Assert.Null(data.GetChapterByID(3));
    }
}
