/*
 * Plays the gameplay scene through the base class's Play, Do and Frames helpers and checks what
 * each step leaves behind: which objects show, the text on screen, log lines, saved prefs,
 * Time.timeScale and static flags. Each Do line is one input, such as a hit on a named object with
 * damage, a collision, a key, a wait in seconds or a Class.Method call. CompleteLevel and
 * KillPlayer bundle the inputs that end a level either way. Several tests call Play again to start
 * a fresh run, and the prefs written by the earlier run remain.
 */
using System.Linq;
using DalbeNix;
using DRAVOLIN.Managers;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : GameTest
{

    /// <summary>
    /// The order matters: EnemyB only shows once EnemyA is dead, and EnemyC only once EnemyB is.
    /// J14 shows that one 100-point hit kills and that EnemyC's death completes the level.
    /// </summary>
    static void CompleteLevel()
    {
        Do("hit EnemyA 100");
        Do("hit EnemyB 100");
        Do("hit EnemyC 100");
    }

    /// <summary>
    /// Each round is one 60-point hit on the lizard; the loop stops as soon as the player is dead
    /// and gives up after six hits.
    /// </summary>
    static void KillPlayer()
    {
        for (int i = 0; i < 6 && !PlayerHealthHandler.instance.isDead; i++) Do("hit Lizard 60");
    }

    [Fact]
    public void J12_TheSavedStageStartsInItsFormAtTheLevelStart()
    {
        // Chapter 1 stage 3 starts in drone form, with the drone at x 30 and y 20.
        Play(1, 3);
        Assert.True(Shown("Chapter1Stage3") && !Shown("Chapter1Stage1"));
        Assert.Equal("Chapter 1 Stage 3: clear the area", Text("Heading"));
        Assert.True(Shown("Drone") && Shown("DroneCamera") && !Shown("Lizard"));
        Assert.Equal(20, Find("Drone").transform.position.y, 3);
        Assert.Equal(30, Find("Drone").transform.position.x, 3);
        Do("ObjectiveManager.LoadLevel");
        Assert.False(Shown("ObjectivePanel"));
    }

    [Fact]
    public void TheStartingFormFollowsChapterAndStage()
    {
        // Each tuple is chapter, stage and whether the lizard form starts. Every Play reloads the
        // gameplay scene, and the drone shows exactly when the lizard does not.
        foreach (var (chapter, stage, lizard) in new[] { (1, 5, true), (1, 4, false), (2, 1, false), (2, 3, true) })
        {
            Play(chapter, stage);
            Assert.Equal(lizard, Shown("Lizard"));
            Assert.Equal(!lizard, Shown("Drone"));
        }
    }

    [Fact]
    public void J13_TransformSwitchesFormsAndTheDefaultCameraReturnsAfterCompletion()
    {
        Play(1, 1);
        GameObject transformed = null;
        System.Action<GameObject> listener = form => transformed = form;
        // The event is reached through the type, so it outlives this test; removing the listener
        // right after the one transform keeps later transforms from overwriting transformed.
        EventHandler.OnPlayerTransform.AddListener(listener);
        Do("PlayerTransformationHandler.TransformPlayer");
        EventHandler.OnPlayerTransform.RemoveListener(listener);
        Assert.True(Shown("Drone") && Shown("DroneCamera") && Shown("ToLizardButton") && !Shown("Lizard") && !Shown("LizardCamera"));
        Assert.Equal("Drone", transformed.name);
        // The drone appears 20 units above the lizard's height.
        Assert.Equal(Find("Lizard").transform.position.y + 20, Find("Drone").transform.position.y, 3);
        Assert.Contains("plays movie drone_transform.mp4", Log.ToString());
        Do("PlayerTransformationHandler.TransformPlayer");
        Assert.True(Shown("Lizard") && Shown("LizardControls") && !Shown("Drone"));
        CompleteLevel();
        // The default camera returns between 2.5 and 3.1 seconds after the last enemy dies: it is
        // still hidden after 2.5 seconds and shown after another 0.6.
        Do("wait 2.5");
        Assert.False(Shown("DefaultCamera"));
        Do("wait 0.6");
        Assert.True(Shown("DefaultCamera") && !Shown("Lizard") && !Shown("LizardCamera"));
    }

    [Fact]
    public void J14_EnemiesDieOnceWakeTheNextAndTheLastCompletesTheLevel()
    {
        Play(1, 1);
        int deaths = 0;
        System.Action counted = () => deaths++;
        EventHandler.OnEnemyDead.AddListener(counted);
        Do("hit EnemyA 60");
        // After one 60-point hit, the bar's x scale is 0.4, which is what (100 - 60) / 100 would
        // give.
        Assert.Equal(0.4f, Find("EnemyA").transform.GetChild(0).GetChild(0).transform.localScale.x, 3);
        Assert.False(Shown("EnemyB"));
        Do("hit EnemyA 60");
        Do("hit EnemyA 60");
        // Three 60-point hits go past the enemy's health, yet the death event fires only once.
        Assert.Equal(1, deaths);
        Assert.False(Find("EnemyA").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Shown("EnemyB") && !Shown("EnemyC"));
        Do("hit EnemyB 100");
        Assert.False(Shown("LevelCompletePanel"));
        Do("hit EnemyC 100");
        EventHandler.OnEnemyDead.RemoveListener(counted);
        Assert.True(Shown("LevelCompletePanel"));
        Assert.Contains("Background plays LevelComplete", Log.ToString());
        Assert.Contains("progression Complete Chapter 1   Stage 1", Log.ToString());
        Assert.Equal(1, PrefsHandler.GetInstance().UNLOCKED_LEVELS_COUNT);
        // A further hit after completion must not log a second completion line.
        Do("hit EnemyC 100");
        Assert.Single(Log.ToString().Split('\n'), l => l.Contains("progression Complete"));
        // Switching EnemyA off and on again restores its bar, visible and at scale 1.
        Find("EnemyA").SetActive(false);
        Find("EnemyA").SetActive(true);
        Assert.True(Find("EnemyA").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, Find("EnemyA").transform.GetChild(0).GetChild(0).transform.localScale.x);
    }

    [Fact]
    public void J15_DamageGoesThroughArmourAndDeathOffersOneRevive()
    {
        Play(1, 1);
        DevPlayerHealth health = Object.FindObjectOfType<DevPlayerHealth>();
        Do("hit Lizard 40");
        Assert.Equal(50, health.armorAmount);
        Assert.Equal(80, health.healthAmount);
        KillPlayer();
        Assert.True(Shown("RevivePanel"));
        Do("RewardedVideoManger.Show");
        Assert.False(Shown("RevivePanel"));
        Assert.Equal(100, vThirdPersonController.instance.currentHealth);
        Assert.Equal(100, health.healthAmount);
        Assert.Equal(1, Find("ArmorBar").GetComponent<Image>().fillAmount);
        Assert.Equal(1, Time.timeScale);
        // There is only one revive per level: the second death skips the panel and fails the
        // level.
        KillPlayer();
        Assert.False(Shown("RevivePanel"));
        Assert.True(Shown("LevelFailPanel"));
        Assert.Contains("Background plays LevelFail", Log.ToString());
        Assert.Contains("progression Fail Chapter 1   Stage 1", Log.ToString());
    }

    [Fact]
    public void DecliningTheReviveOrFallingInWaterFailsTheLevel()
    {
        Play(1, 1);
        // Falling in water counts as a death and offers the revive. Declining it fails the level,
        // shows interstitial 1 and sets the rating counter back to 0.
        Do("collide Lizard Water");
        Assert.True(Shown("RevivePanel"));
        Do("GamePlayManager.CloseRevivePanel");
        Assert.True(Shown("LevelFailPanel") && !Shown("RevivePanel"));
        Assert.Contains("shows interstitial 1", Log.ToString());
        Assert.Equal(0, PrefsHandler.GetInstance().RATE_US_COUNTER);

        Play(1, 1);
        Object.FindObjectOfType<ConsoliAds>().ShowRewardedVideo(2);
        Do("key I");
        Assert.False(Shown("RevivePanel"));
        Assert.True(Shown("LevelFailPanel"));
    }

    [Fact]
    public void J16_PauseHoldsTimeAndAudioAndTheSceneButtonsLoad()
    {
        Play(1, 1);
        // Pausing sets timeScale to 0 and disables the task sound, and five seconds of waiting
        // while paused leave EnemyA in place.
        Do("GamePlayManager.Paused");
        Assert.True(GamePlayManager.instance.pausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find("TaskSound").GetComponent<AudioSource>().enabled);
        Do("wait 5");
        Assert.True(Shown("EnemyA"));
        Do("GamePlayManager.Paused");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("TaskSound").GetComponent<AudioSource>().enabled);
        // Restart and the menu button take effect over the following frames, hence Frames(2)
        // before Scenes.Current is checked.
        Do("GamePlayManager.RestartGame true");
        Frames(2);
        Assert.Contains("design event UI/UX:Pause Panel:Restart Button Pressed", Log.ToString());
        Assert.Equal("GamePlayScene", Scenes.Current);
        Do("GamePlayManager.Paused");
        Do("GamePlayManager.OpenMainMenuScene true");
        Frames(2);
        Assert.Equal("MainMenuScene", Scenes.Current);
        Assert.True(SoundManager.instance.soundEffectSource.enabled);
        Play(1, 1);
        // OpenNextLevel sets TO_NEXT_LEVEL and leads to the main menu, where the flag is cleared
        // again.
        Do("GamePlayManager.OpenNextLevel");
        Assert.True(GameConstants.TO_NEXT_LEVEL);
        Frames(2);
        Assert.Equal("MainMenuScene", Scenes.Current);
        Assert.False(GameConstants.TO_NEXT_LEVEL);
    }

    [Fact]
    public void J17_TheSecondCompletionWithoutAFailAsksForARatingUntilRated()
    {
        // The first completion gives no prompt; the second completion in a row does.
        Play(1, 1);
        CompleteLevel();
        Assert.False(Shown("EnjoyingGamePrompt"));
        Play(1, 1);
        CompleteLevel();
        Assert.True(Shown("EnjoyingGamePrompt"));
        Do("GamePlayManager.EnjoyingNo");
        Assert.True(Shown("MailPrompt"));
        Do("GamePlayManager.MailYEs");
        Assert.Contains("opens mailto:feedback@dev-games.example", Log.ToString());

        // A counter of 1 gives the state after one completion without a fail, so the next
        // completion prompts without replaying a first one.
        PrefsHandler.GetInstance().RATE_US_COUNTER = 1;
        Play(1, 1);
        CompleteLevel();
        Do("GamePlayManager.EnjoyingYEs");
        Assert.True(Shown("RateUsPrompt"));
        Do("GamePlayManager.RateUsYEs");
        Assert.Equal(1, PrefsHandler.GetInstance().IS_RATED);

        // Once IS_RATED is 1, the prompt stays away even with the counter at 1.
        PrefsHandler.GetInstance().RATE_US_COUNTER = 1;
        Play(1, 1);
        CompleteLevel();
        Assert.False(Shown("EnjoyingGamePrompt"));
    }

    [Fact]
    public void AFailBetweenCompletionsHoldsBackTheRatingPrompt()
    {
        // A fail sets the counter back to 0, as the water test shows, so the completion after it
        // counts as a first one again.
        Play(1, 1);
        CompleteLevel();
        Play(1, 1);
        Do("key I");
        Do("GamePlayManager.CloseRevivePanel");
        Play(1, 1);
        CompleteLevel();
        Assert.False(Shown("EnjoyingGamePrompt"));
    }

    [Fact]
    public void J18_RewardsAndObjectiveScreensShowTheStage()
    {
        Play(1, 1);
        Assert.Equal("Survive", Text("StageObjectives", "Objective1"));
        Assert.Equal("Kill 3 guards", Text("StageObjectives", "Objective2"));
        Do("GamePlayManager.Paused");
        Assert.Equal("Reach the radio", Text("Objective3"));
        Assert.Equal("0/5", Text("Objective3Progress"));
        Assert.Equal("", Text("Objective5"));
        Do("GamePlayManager.Paused");
        CompleteLevel();
        // The 1000 survival reward is the whole coin balance, since each test starts with empty
        // saved data.
        Assert.Equal("1000", Text("SurvivalReward"));
        Assert.Equal(1000, CoinsManager.coinsManagerInstance.PLAYER_CURRENT_COINS);
        Assert.Equal("1000", Text("Coins"));
    }

    [Fact]
    public void J19_TheShooterWeaponTakesItsCurrentLevelStats()
    {
        Play(1, 1);
        // The rifle carries the stats of its current level: frequency 5, clip 30, and damage fixed
        // at 40.
        vShooterWeapon rifle = Object.FindObjectOfType<vShooterWeapon>();
        Assert.Equal(5, rifle.shootFrequency);
        Assert.Equal(30, rifle.clipSize);
        Assert.Equal(40, rifle.minDamage);
        Assert.Equal(40, rifle.maxDamage);
    }
}
