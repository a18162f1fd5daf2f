/*
 * Checks in-level props and helpers during a played stage: the target navigator, typed objectives
 * and timed messages, billboards and lightmaps, pin and hacking puzzles, doors and boards, the
 * vault blast and security cameras. It also covers control layouts, the camera orbit, sound,
 * tweens and spawning. Most tests start with Play and then move objects, send commands and wait,
 * reading transforms, renderers, animators, audio sources and the log. Sprite returns the sprite
 * name on a named Image.
 */
using System.Collections;
using System.Linq;
using CnControls;
using DalbeNix;
using DG.Tweening;
using DRAVOLIN.Managers;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropTests : GameTest
{

    static string Sprite(string name) { return Find(name).GetComponent<Image>().sprite.name; }

    [Fact]
    public void J23_NavigatorPointsAtTheTargetAndShowsTheFlatDistance()
    {
        // LEVELNO is set before Play, and the end of the test expects the night city set to be
        // active with the day city and bank interior off.
        GameConstants.LEVELNO = 3;
        Play(1, 1);
        Assert.Equal("5m", Text("Distance"));
        Assert.False(Find("TargetAbove").activeSelf || Find("TargetBelow").activeSelf);
        // Moving the target to (-30, 20, 0), higher than the player, shows the above marker and
        // not the below one.
        Find("Target").transform.position = new Vector3(-30, 20, 0);
        Do("wait 0.1");
        Assert.True(Shown("TargetAbove") && !Shown("TargetBelow"));
        Find("Target").transform.position = new Vector3(-10, 0, 0);
        Do("wait 0.1");
        Assert.Equal("10m", Text("Distance"));
        // With the target at (-10, 0, 0), the distance reads 10m and the arrow's local z rotation
        // is 90 degrees, within one decimal.
        Assert.Equal(90, Find("Arrow").transform.localEulerAngles.z, 1);
        Do("Navigator.ResetTarget");
        Do("wait 0.1");
        Assert.Equal("10m", Text("Distance"));
        Assert.True(Shown("NightCity") && !Find("DayCity").activeSelf && !Find("BankInterior").activeSelf);
    }

    [Fact]
    public void J23_ObjectivesAreTypedLetterByLetterAndMessagesHide()
    {
        Play(1, 1);
        LevelObjective typed = Object.FindObjectOfType<LevelObjective>();
        Text text = Find("TypedObjective").transform.GetChild(0).GetComponent<Text>();
        // The objective is triggered by message name; partway through the typing, the text starts
        // with "Find" but is not yet complete.
        typed.SendMessage("ShowCurrentObjective", SendMessageOptions.DontRequireReceiver);
        Do("wait 0.2");
        Assert.StartsWith("Find", text.text);
        Assert.NotEqual("Find the vault", text.text);
        Do("wait 0.4");
        Assert.Equal("Find the vault", text.text);
        // The objectives are typed in sequence, and after a further 2 seconds the whole box hides.
        Do("wait 1.3");
        Assert.Equal("Open it", text.text);
        Do("wait 2");
        Assert.False(Shown("TypedObjective"));
        // ShowObective shows the first letter at once and the whole word after one frame. The OK
        // button is enabled one frame after that.
        typed.ShowObective("Go");
        Assert.Equal("G", text.text);
        Frames(1);
        Assert.Equal("Go", text.text);
        Assert.False(Find("OkButton").GetComponent<Button>().enabled);
        Frames(1);
        Assert.True(Find("OkButton").GetComponent<Button>().enabled);

        Find("Message").SetActive(true);
        // A shown message is still visible at 2.9 seconds and hidden by 3.1 seconds.
        Do("wait 2.9");
        Assert.True(Shown("Message"));
        Do("wait 0.2");
        Assert.False(Shown("Message"));
    }

    [Fact]
    public void J23_BillboardsFaceTheCameraAndLightmapsApply()
    {
        Play(1, 1);
        Find("BillboardCamera").transform.rotation = Quaternion.Euler(0, 90, 0);
        Do("wait 0.1");
        // The billboard copies the camera's 90-degree yaw within 0.1 seconds.
        Assert.Equal(90, Find("Billboard").transform.eulerAngles.y, 1);
        Renderer wall = Find("LitWall").GetComponent<Renderer>();
        // The wall is expected to use lightmap index 2 with a z scale offset of 0.25.
        Assert.Equal(2, wall.lightmapIndex);
        Assert.Equal(0.25f, wall.lightmapScaleOffset.z);
    }

    [Fact]
    public void J24_ThePinCodeIsCheckedDigitByDigit()
    {
        Play(1, 1);
        Do("enter Lizard PinZone");
        Do("PinCodeDoorHandler.EnterValue 4");
        // Each correct digit marks its slot "right". BackSpace removes the last digit and empties
        // its slot.
        Do("PinCodeDoorHandler.EnterValue 8");
        Assert.Equal("right", Sprite("Slot2"));
        Do("PinCodeDoorHandler.BackSpace");
        Assert.Equal("4", Text("Code"));
        Assert.Equal("empty", Sprite("Slot2"));
        // A wrong digit clears the code and all slots after about a second. The full sequence then
        // logs completion and marks the fourth slot.
        Do("PinCodeDoorHandler.EnterValue 9");
        Do("wait 1.1");
        Assert.Equal("", Text("Code"));
        Assert.Equal("empty", Sprite("Slot1"));
        foreach (string digit in new[] { "4", "8", "2", "1" }) Do("PinCodeDoorHandler.EnterValue " + digit);
        Assert.Contains("Pin Code Complete", Log.ToString());
        Assert.Equal("right", Sprite("Slot4"));
    }

    [Fact]
    public void J24_TheElectricalDoorStopsItsColumnsInTurnAndTheHackFills()
    {
        Play(1, 1);
        Do("enter Lizard HackZone");
        // The first column stops at 4.1 seconds and shows a digit sprite; each next column stops
        // 1.5 seconds later.
        Do("wait 4.1");
        Assert.False(Find("Column1").activeSelf);
        Assert.True(Find("Column2").activeSelf);
        Assert.StartsWith("digit", Sprite("Number1"));
        Do("wait 1.5");
        Assert.False(Find("Column2").activeSelf);
        Assert.True(Find("Column3").activeSelf);
        Do("wait 1.5");
        Assert.False(Find("Column3").activeSelf);
        Assert.True(Find("Number3").activeSelf);
        Do("wait 1.1");
        Assert.Contains("Electrical Door Hacking Complete", Log.ToString());
        Assert.InRange(Find("Progress").GetComponent<Image>().fillAmount, 0.5f, 1f);
        // Turning the panel off and on resets it, with column 1 active again and its number
        // hidden.
        Find("ElectricalDoorPanel").SetActive(false);
        Find("ElectricalDoorPanel").SetActive(true);
        Assert.True(Find("Column1").activeSelf && !Find("Number1").activeSelf);
    }

    [Fact]
    public void J24_DoorsAndBoardsOpenAndSaveTheirState()
    {
        Play(1, 1);
        Do("DoorUnlocker.UnLockDoor");
        // Unlocking enables the office door's animator in this run.
        Assert.True(Find("OfficeDoor").GetComponent<Animator>().enabled);
        Load("MainMenu");
        Do("LevelSelectionScript.PressLevel 1");
        Do("LevelSelectionScript.PlayBtnPressed");
        Frames(4);
        // Entered through level selection, the door's animator is disabled. Entered through the
        // story panel and StartGame, it is enabled again together with the night city.
        Assert.False(Find("OfficeDoor").GetComponent<Animator>().enabled);
        Load("MainMenu");
        Do("MainMenuManager.OpenStoryPanel");
        Do("StoryManager.ScrollViewValue 0.7,0");
        Do("StoryManager.OpenChapterStage 1");
        Do("MainMenuManager.LoadScene");
        Frames(4);
        Do("GameManager.StartGame");
        Assert.True(Find("OfficeDoor").GetComponent<Animator>().enabled);
        Assert.True(Shown("NightCity") && !Find("DayCity").activeSelf);

        Do("BoardCrackingHandler.OpenBoard");
        Animator board = Find("FuseBoard").GetComponent<Animator>();
        // The board animator's "Open" bool follows OpenBoard and CloseBoard.
        Assert.True(board.enabled && board.GetBool("Open"));
        Do("BoardCrackingHandler.CloseBoard");
        Assert.False(board.GetBool("Open"));
        Do("wait 1");
        // After one second, the board screen and door crack textures are expected at an offset of
        // 0.2, on x and y respectively.
        Assert.Equal(0.2f, Find("BoardScreen").GetComponent<Renderer>().material.mainTextureOffset.x, 1);
        Assert.Equal(0.2f, Find("DoorCrack").GetComponent<Renderer>().material.mainTextureOffset.y, 1);
    }

    [Fact]
    public void J24_TheVaultBlastsAfterItsDelayWithTheDeathSoundOutsideTheSafeZone()
    {
        Play(1, 1);
        // The vault door is moved away from the player before both charges are entered.
        Find("VaultDoor").transform.position = new Vector3(50, 0, 0);
        Do("enter Blaster ChargeLeft");
        Do("enter Blaster ChargeRight");
        // The explosion stays inactive at 2.8 seconds and appears by 3.1 seconds. The death sound
        // plays once, and the first piece turns non-kinematic and starts moving.
        Do("wait 2.8");
        Assert.False(Find("Explosion").activeSelf);
        Do("wait 0.3");
        Assert.True(Find("Explosion").activeSelf);
        Assert.Contains("Effects plays Death once", Log.ToString());
        Rigidbody piece = Find("Piece1").GetComponent<Rigidbody>();
        Assert.False(piece.isKinematic);
        Assert.True(piece.velocity.magnitude > 0);

        // With IN_SAFE_ZONE set and the log cleared, a direct BlastVault call must not play the
        // death sound.
        GameConstants.IN_SAFE_ZONE = true;
        Log.GetStringBuilder().Clear();
        Object.FindObjectOfType<VaultDoorHandler>().BlastVault();
        Assert.DoesNotContain("plays Death", Log.ToString());
    }

    [Fact]
    public void J24_ADestroyedCameraStaysDestroyedAfterTheLevelIsCompleted()
    {
        Play(1, 1);
        // The camera on SecurityCamera1 is damaged, and its first child is hidden.
        Do("SecurityCamerasHandler@SecurityCamera1.DamageCamera");
        Assert.False(Find("SecurityCamera1").transform.GetChild(0).gameObject.activeSelf);
        Do("hit EnemyA 100");
        Do("hit EnemyB 100");
        Do("hit EnemyC 100");
        // After the three kills and a replay, the damaged camera keeps the broken material and a
        // disabled collider, while SecurityCamera2 keeps its lens material.
        Play(1, 1);
        Assert.Equal("CameraBroken", Find("SecurityCamera1").GetComponent<MeshRenderer>().material.name);
        Assert.False(Find("SecurityCamera1").GetComponent<BoxCollider>().enabled);
        Assert.StartsWith("CameraLens", Find("SecurityCamera2").GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void J25_ControlLayoutsSwapKeepingPositionsAcrossReloads()
    {
        Play(1, 1);
        // Layout 2 is active at start, with its second child at x = 100. ControllerChanger
        // switches to layout 1.
        Assert.True(Find("Layout2").transform.GetChild(0).gameObject.activeSelf && !Find("Layout1").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(100, Find("Layout2").transform.GetChild(1).position.x);
        Do("ControllerSwitch.ControllerChanger");
        Assert.True(Find("Layout1").transform.GetChild(0).gameObject.activeSelf && !Find("Layout2").transform.GetChild(0).gameObject.activeSelf);
        // Three frames after ReloadLevel, layout 2 is active again, and one more ControllerChanger
        // switches back to layout 1.
        Do("ControllerSwitch.ReloadLevel");
        Frames(3);
        Assert.True(Find("Layout2").transform.GetChild(0).gameObject.activeSelf);
        Do("ControllerSwitch.ControllerChanger");
        Assert.True(Find("Layout1").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void J25_TheCameraGlidesOrbitsWithinItsLimitsAndGlidesBack()
    {
        Play(1, 1);
        Transform camera = Find("VehicleCamera").transform;
        // shiftCamera disables the vehicle camera controller and glides to a yaw of 30 in about
        // two seconds.
        Do("CameraAdjustment.shiftCamera");
        Assert.False(Find("VehicleCamera").GetComponent<VehicleCameraController>().enabled);
        Do("wait 2.1");
        Assert.Equal(30, camera.eulerAngles.y, 0);
        Do("touch 1 0");
        // Touch input orbits the camera within limits: holding right settles at about 55 degrees
        // and holding left at about 5.
        Do("wait 3");
        Assert.InRange(camera.eulerAngles.y, 54f, 55.01f);
        Do("touch -1 0");
        Do("wait 4");
        Assert.InRange(camera.eulerAngles.y, 4.99f, 6f);
        Do("touch 0 0");
        // The input is zeroed before shiftToVCC glides back. The controller is re-enabled and the
        // camera ends at z = -10.
        Do("CameraAdjustment.shiftToVCC");
        Do("wait 2.1");
        Assert.True(Find("VehicleCamera").GetComponent<VehicleCameraController>().enabled);
        Assert.Equal(-10, camera.position.z, 0);
    }

    [Fact]
    public void J25_SoundClicksTweensSpawnsAndTimeStop()
    {
        Play(1, 1);
        Do("SoundController.StopSound");
        // StopSound mutes the music and task sounds but not the button or fail sounds.
        Assert.True(Find("BackgroundMusic").GetComponent<AudioSource>().mute && Find("TaskSound").GetComponent<AudioSource>().mute);
        Assert.False(Find("ButtonSound").GetComponent<AudioSource>().mute || Find("FailSound").GetComponent<AudioSource>().mute);
        Do("SoundController.ResumeSound");
        Assert.False(Find("TaskSound").GetComponent<AudioSource>().mute);
        Do("ButtonScript.Click");
        Assert.Contains("ClickPlayer plays Click once", Log.ToString());
        Do("TweeningHandler.PlayTween SlidingPanel");
        Do("wait 0.5");
        DOTweenAnimation tween = Find("SlidingPanel").GetComponent<DOTweenAnimation>();
        // A one-second tween is about halfway after 0.5 seconds, and playing it backward returns
        // it to 0.
        Assert.InRange(tween.position, 0.4f, 0.6f);
        Do("TweeningHandler.PlayBackwardTween SlidingPanel");
        Do("wait 1");
        Assert.Equal(0, tween.position);
        Do("SpawnEnemyDummy.SpawnPrefab");
        // The dummy enemy spawns at x = 5, and AimWeapon sets alwaysAiming on the shooter.
        Assert.Equal(5, Find("DummyEnemy").transform.position.x);
        Do("SpawnEnemyDummy.AimWeapon");
        Assert.True(Find("Shooter").GetComponent<vShooterManager>().alwaysAiming);
        Do("DevPlayerHealth.stopTimeOnDeath");
        // stopTimeOnDeath sets timeScale to 0.
        Assert.Equal(0, Time.timeScale);
    }
}
