/*
 * Covers the level-selection menu, the mission flow in the gameplay scene, and the trigger zones
 * inside a mission. Tests set saved progress through PlayerPrefs or the prefs singleton and load
 * or play a stage. They then drive it with commands such as enter, exit, hit, collide, wait and
 * direct method calls, and check panels, texts and log output. Locked reads a level's lock
 * overlay.
 */
using System.Linq;
using DalbeNix;
using DRAVOLIN.Managers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{

    /// <summary>
    /// A level counts as locked while the first child of its "Level" + number object is active.
    /// </summary>
    static bool Locked(int level) { return Find("Level" + level).transform.GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void J20_LevelSelectLocksHighlightsShowsObjectivesAndPlays()
    {
        // A saved value of 2 leaves Level3 unlocked and Level4 onward locked, so a saved value n
        // opens level n + 1.
        PlayerPrefs.SetInt(GameConstants.LevelNoPref, 2);
        Load("MainMenu");
        Assert.False(Locked(3));
        Assert.True(Locked(4) && Locked(10));
        // From the menu, the first play press goes straight to loading Mission1. After the menu
        // reloads, the same press opens level selection instead.
        Do("LevelSelectionScript.MainMenuPlayPress LevelSelection");
        Assert.True(Shown("MissionLoading"));
        Frames(4);
        Assert.True(Scenes.Current == "gameplay" && Shown("Mission1"));
        Load("MainMenu");
        Do("LevelSelectionScript.MainMenuPlayPress LevelSelection");
        Assert.True(Shown("LevelSelection"));
        // Pressing index 2 sets LEVELNO to 2 and highlights Level3 through its second child.
        Do("LevelSelectionScript.PressLevel 2");
        Assert.Equal(2, GameConstants.LEVELNO);
        Assert.True(Find("Level3").transform.GetChild(1).gameObject.activeSelf && !Find("Level1").transform.GetChild(1).gameObject.activeSelf);
        // One rewarded video with index 1 unlocks a single further level: Level4 opens and Level5
        // stays locked.
        Do("ConsoliAds.ShowRewardedVideo 1");
        Assert.False(Locked(4));
        Assert.True(Locked(5));
        // Paging forward shows Level6 with only the back button, and paging back shows Level5 with
        // only the forward button.
        Do("LevelSelectionScript.ForwardButtonPress");
        Assert.True(Shown("Level6") && !Shown("Level5") && !Shown("Forward") && Shown("Backward"));
        Do("LevelSelectionScript.BackwardButtonPress");
        Assert.True(Shown("Level5") && !Shown("Level6") && Shown("Forward") && !Shown("Backward"));
        Do("LevelSelectionScript.GotoObjectiveScreen");
        Assert.StartsWith("1. Terrorist have occupied first floor", Text("Objective"));
        // Playing after choosing index 2 loads Mission3 in place of Mission1.
        Do("LevelSelectionScript.PlayBtnPressed");
        Frames(4);
        Assert.True(Shown("Mission3") && !Shown("Mission1"));
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    [Fact]
    public void TheRewardedLevelStopsAtTheLastAndTheVideoButtonHides()
    {
        // Starting from 8, two rewarded videos stop at 9. After a reload the video button is
        // hidden and Level10 is unlocked.
        PlayerPrefs.SetInt(GameConstants.LevelNoPref, 8);
        Load("MainMenu");
        Do("ConsoliAds.ShowRewardedVideo 1");
        Do("ConsoliAds.ShowRewardedVideo 1");
        Assert.Equal(9, PlayerPrefs.GetInt(GameConstants.LevelNoPref));
        Load("MainMenu");
        Assert.False(Find("FreeLevelVideo").activeSelf);
        Assert.False(Locked(10));
    }

    [Fact]
    public void J20_ExitDialogsMoreAppsAndComboScene()
    {
        Load("MainMenu");
        Assert.False(Shown("ExitBG"));
        // Escape from this menu opens the exit panel together with its background. Quitting is
        // checked through the logged quit call, and No hides the background again.
        Do("key Escape");
        Assert.True(Shown("MissionExitPanel") && Shown("ExitBG"));
        Do("LevelSelectionScript.QuitYesPress");
        Assert.Contains("Application: quits", Log.ToString());
        Do("MainMenuScript.No_Exit_Button");
        Assert.False(Shown("ExitBG"));
        Do("MainMenuScript.MoreApps");
        Assert.Contains("opens market://search?q=pub:Example+Studio", Log.ToString());
        // The combo settings button switches to the ComboSelection scene within one frame.
        Do("MainMenuScript.ComboSettingBtnPress");
        Frames(1);
        Assert.Equal("ComboSelection", Scenes.Current);
    }

    [Fact]
    public void J21_AKillMissionWaitsForItsStartCountsKillsAndUnlocksTheNextStage()
    {
        PrefsHandler.GetInstance().CURRENT_PLAYING_CHAPTER = 1;
        PrefsHandler.GetInstance().CURRENT_PLAYING_STAGE = 1;
        // The gameplay scene is loaded directly after chapter 1, stage 1 is set. Time stays
        // frozen, with timeScale at 0, until StartGame is called.
        UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlayScene");
        Frames(2);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Mission1") && !Shown("Mission2"));
        // The player is expected at the spawn point's z position, to three decimal places.
        Assert.Equal(Find("SpawnPoint").transform.position.z, Find("Lizard").transform.position.z, 3);
        Do("GameManager.StartGame");
        // After 2.1 seconds the target count of 3 is shown. Two kills, the radio, the bomb and the
        // escape zone still leave the mission open until the third kill.
        Do("wait 2.1");
        Assert.Equal("3", Text("Enemies"));
        Do("hit EnemyA 100");
        Do("hit EnemyB 100");
        Assert.Equal("2", Text("KilledEnemies"));
        Do("enter Lizard ReachRadio");
        Do("enter Lizard PlantBomb");
        Do("wait 1.1");
        Do("enter Lizard Escape");
        Assert.False(Shown("MissionCompletePanel"));
        Do("hit EnemyC 100");
        Do("wait 1.1");
        Assert.True(Shown("MissionCompletePanel"));
        // Completing chapter 1, stage 1 unlocks the stage at index 1, the next stage.
        Assert.True(GameDataManager.instance.GetChapterByID(1).chapterStages[1].stageUnlocked);
        Find("MissionCompletePanel").SetActive(false);
        // The panel is hidden and one more kill is added, but the panel does not come back, so
        // completion fires only once.
        Do("Level.IncKillCount");
        Do("wait 1.1");
        Assert.False(Shown("MissionCompletePanel"));
    }

    [Fact]
    public void J21_CheckpointsOpenInOrderAndCompleteTheMission()
    {
        Play(1, 2);
        // The companion is expected at x = 6.
        Assert.Equal(new Vector3(6, 0, 4).x, Find("Companion").transform.position.x);
        Assert.True(Shown("CheckPoint1") && !Shown("CheckPoint2"));
        Do("enter Lizard CheckPoint1");
        Assert.False(Shown("CheckPoint2"));
        // Checkpoint 2 appears 1.1 seconds after checkpoint 1 is entered, together with a message.
        // Checkpoint 3 needs checkpoint 2 plus two kills, and the message hides within the next 3
        // seconds.
        Do("wait 1.1");
        Assert.True(Shown("CheckPoint2") && !Shown("CheckPoint1") && Shown("Message"));
        Do("enter Lizard CheckPoint2");
        Do("hit EnemyA 100");
        Do("hit EnemyB 100");
        Do("wait 1.1");
        Assert.True(Shown("CheckPoint3"));
        Do("wait 3");
        Assert.False(Shown("Message"));
        Do("enter Lizard CheckPoint3");
        Do("wait 2.1");
        Assert.True(Shown("MissionCompletePanel"));
    }

    [Fact]
    public void J21_TimedMissionsCountDownAndFailuresCallTheFailPanel()
    {
        Play(1, 3);
        Do("wait 0.1");
        // The timer starts at 1 : 15, which is 75 seconds, and shows 0 : 55 about 20 seconds
        // later.
        Assert.Equal("1 : 15", Text("Value"));
        Do("wait 20");
        Assert.Equal("0 : 55", Text("Value"));
        // Across the death, the fail panel and the declined revive, 2.1 seconds of waits pass, yet
        // the expected text drops by only one second to 0 : 54.
        Do("GameLevels.PlayerDead Lizard");
        Do("wait 1.1");
        Assert.True(Shown("MissionFailedPanel"));
        Do("GameManager.DontRevive");
        Do("wait 1");
        Assert.Equal("0 : 54", Text("Value"));

        Play(1, 3);
        // A fresh run left alone for 76 seconds passes the 75-second limit and opens the fail
        // panel.
        Do("wait 76");
        Assert.True(Shown("MissionFailedPanel"));
    }

    [Fact]
    public void CaptureMissionsCompleteOnArrestsAndKillCaptureOnBoth()
    {
        Play(1, 4);
        // Stage 4 completes on the second arrest. A third arrest after the panel is hidden does
        // not reopen it.
        Do("Level.IncArrestCount");
        Do("wait 1.1");
        Assert.False(Shown("MissionCompletePanel"));
        Do("Level.IncArrestCount");
        Do("wait 1.1");
        Assert.True(Shown("MissionCompletePanel"));
        Find("MissionCompletePanel").SetActive(false);
        Do("Level.IncArrestCount");
        Do("wait 1.1");
        Assert.False(Shown("MissionCompletePanel"));

        // Stage 5 needs both arrests and kills: two arrests and two kills are not enough, and the
        // third kill completes it.
        Play(1, 5);
        Do("Level.IncArrestCount");
        Do("Level.IncArrestCount");
        Do("hit EnemyA 100");
        Do("hit EnemyB 100");
        Do("wait 1.1");
        Assert.False(Shown("MissionCompletePanel"));
        Do("hit EnemyC 100");
        Do("wait 1.1");
        Assert.True(Shown("MissionCompletePanel"));
    }

    [Fact]
    public void CheckPointsCompleteOnceByTheirReason()
    {
        Play(1, 1);
        int completions = 0;
        // A checkpoint built in code on a new Zone object under Mission1, needing one kill and one
        // arrest. Two arrests are sent against the requirement of one, and the listener still
        // counts exactly one completion.
        GameObject go = Scenes.Obj("Zone", Find("Mission1"));
        Level_CheckPoint point = go.AddComponent<Level_CheckPoint>();
        point.CompleteOn = Reason.Kill_Capture;
        point.KillsToComplete = 1;
        point.ArrestToComplete = 1;
        point.OnCheckPointComplete = new UnityEngine.Events.UnityEvent();
        point.OnCheckPointComplete.AddListener(() => completions++);
        point.KillInCheckPoint();
        Do("enter Lizard Zone");
        Do("wait 0.1");
        Assert.Equal(0, completions);
        point.ArrestInCheckPoint();
        point.ArrestInCheckPoint();
        Do("wait 0.1");
        Assert.Equal(1, completions);
    }

    [Fact]
    public void J22_ObjectiveChainsAdvanceAndTheBombResetsWhenLeft()
    {
        Play(1, 1);
        Assert.False(Shown("Drill2"));
        // The drill markers form a chain: entering each one shows the next.
        Do("enter Lizard Drill1");
        Assert.True(Shown("Drill2"));
        Do("enter Lizard Drill2");
        Assert.True(Shown("Drill3"));

        // The objective text is read from the Text child of CurrentObjective. Each finished
        // objective also adds one to the level's kill count, 1 after the radio and 2 after the
        // bomb.
        Assert.Equal("Reach the radio", Text("CurrentObjective", "Text"));
        Do("enter Lizard ReachRadio");
        Assert.Equal("Plant the bomb", Text("CurrentObjective", "Text"));
        Assert.Equal(1, Level.instance.currentKills);
        Do("enter Lizard PlantBomb");
        Do("wait 0.5");
        // Half a second in the bomb zone fills the bar to between 0.4 and 0.7. Leaving resets the
        // fill to 0 and hides the bar.
        Assert.InRange(Find("BombFill").GetComponent<Image>().fillAmount, 0.4f, 0.7f);
        Do("exit Lizard PlantBomb");
        Assert.Equal(0, Find("BombFill").GetComponent<Image>().fillAmount);
        Assert.False(Find("BombFill").activeSelf);
        Do("enter Lizard PlantBomb");
        // On a second, continuous stay the zone is still shown at 0.8 seconds and gone by 1.2
        // seconds, with the objective moved on to Escape.
        Do("wait 0.8");
        Assert.True(Shown("PlantBomb"));
        Do("wait 0.4");
        Assert.False(Shown("PlantBomb"));
        Assert.Equal("Escape", Text("CurrentObjective", "Text"));
        Assert.Equal(2, Level.instance.currentKills);

        Play(1, 1);
        // In a new run, the bomb zone is forced active before the radio step. Finishing it then
        // shows ReachRadio and hides PlantBomb.
        Find("PlantBomb").SetActive(true);
        Do("enter Lizard PlantBomb");
        Do("wait 1.2");
        Assert.True(Shown("ReachRadio") && !Shown("PlantBomb"));
    }

    [Fact]
    public void J22_TriggerZonesFireOnThePlayerTheEnemyAndTheSecondBlast()
    {
        Play(1, 1);
        Do("enter Lizard PinZone");
        Assert.True(Shown("PinCodePanel"));
        Find("PinCodePanel").SetActive(false);
        // Re-entering the pin zone right after the panel is closed does nothing; after 2 seconds
        // it opens the panel again.
        Do("enter Lizard PinZone");
        Assert.False(Shown("PinCodePanel"));
        Do("wait 2");
        Do("enter Lizard PinZone");
        Assert.True(Shown("PinCodePanel"));
        Do("enter Lizard EnemyAlarm");
        // The alarm reacts only to colliders tagged "Enemy", so the untagged pass logs nothing.
        Find("Intruder").tag = "Untagged";
        Do("enter Intruder EnemyAlarm");
        Assert.DoesNotContain("Alarm:", Log.ToString());
        Find("Intruder").tag = "Enemy";
        Do("enter Intruder EnemyAlarm");
        Assert.Contains("Alarm: an enemy crossed the line", Log.ToString());
        // One charge entered by the Blaster does not blast the vault. It takes a Bullet-tagged
        // collision on the left charge plus entering the right charge.
        Do("enter Blaster ChargeLeft");
        Assert.DoesNotContain("Blast Vault", Log.ToString());
        GameObject bullet = Scenes.Obj("Bullet", null);
        bullet.AddComponent<BoxCollider>();
        bullet.tag = "Bullet";
        Do("collide ChargeLeft Bullet");
        Do("enter Blaster ChargeRight");
        Assert.Contains("Blast Vault", Log.ToString());
    }
}
