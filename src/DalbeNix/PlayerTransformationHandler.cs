/*
 * Switches the player between a lizard form and a drone form, each with its own camera, controls,
 * buttons and prefab. The playerTransformation field names the last switch made, so LizardToDrone
 * means the drone is active and DroneToLizard the lizard. SetCurrentLevelTransform picks the
 * starting form and places it at the level's start; TransformPlayer flips to the other form, and
 * three seconds after a level completes both forms are turned off and the default camera returns.
 * Each switch moves the new form to the old one's place, plays a full-screen clip and raises
 * camera-change and player-transform events.
 */
using DalbeNix;
using UnityEngine;
using UnityEngine.UI;

namespace DalbeNix
{
    [DevClassHeader("Player's Transformation Handler",true,"icon_v2")]
    public class PlayerTransformationHandler : DevMonoBehaviour
    {
        public PlayerTransformation playerTransformation;
        public GameObject defaultCamera;

        //---------------- Lizard Data --------------- 
        [Header("------- Lizard Elements -------")]
        [DevEditorToolbar("Lizard & Drone")]
        public GameObject playerLizardPrefab;
        public GameObject lizardControllsPanel;
        public GameObject lizardCamera;
        public Button shiftToDroneButton;
        public Button lizardShootingButton;
        public string lizardVideoName;


        //---------------- Drone Data ---------------
        [Header("------- Drone Elements -------")]
        public GameObject playerDronePrefab;
        public GameObject droneControllsPanel;
        public GameObject droneCamera;
        public Button shiftToLizardButton;
        public Button droneShootingButton;
        public string droneVideoName;

        
        /// <summary>
        /// Set in Awake; a later duplicate destroys its own GameObject, leaving the first handler
        /// here.
        /// </summary>
        public static PlayerTransformationHandler instance;

        private void OnEnable()
        {
            // The subscription follows enable state, so a disabled handler does not restore the
            // default camera after a level completes.
            EventHandler.OnLevelComplete.AddListener(OffOnLevelComplete);
        }

        private void OnDisable()
        {
            EventHandler.OnLevelComplete.RemoveListener(OffOnLevelComplete);
        }
        private void Awake()
        {
            MakeSingleton();
        }

        void MakeSingleton()
        {
            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            { Destroy(gameObject); }

            name = "[MANAGER]- PLAYER_TRANSFORMATION_HANDLER";
        }

        public void SetCurrentLevelTransform(PlayerTransformation transformationName, Transform startPosition)
        {
            playerTransformation = transformationName;
            // The called method already places the new form at the other form's position; the
            // SetPlayerPositions after it overrides that with the level start, the drone 20 units
            // above it.
            switch (playerTransformation)
            {
                case PlayerTransformation.LizardToDrone:
                    TransformToDrone(true,true);                 
                    SetPlayerPositions( playerDronePrefab.transform, startPosition, true);
                    break;
                case PlayerTransformation.DroneToLizard:
                    TransformToLizard(true, true);                                      
                    SetPlayerPositions(playerLizardPrefab.transform, startPosition, false);
                    break;
            }
        }

        /// <summary>
        /// The Hidden control mode shows no playback controls over the full-screen clip.
        /// </summary>
        void PlayVideo(string videoName)
        {
            Handheld.PlayFullScreenMovie(videoName, Color.black, FullScreenMovieControlMode.Hidden);
        }

        void SetPlayerPositions(Transform toPlayerTransform, Transform fromPlayerTransform, bool addHeight)
        {
            if (addHeight)
            {
                // Copies the source's local rotation as the target's world rotation and lifts the
                // target 20 units on y; a source at (5, 0, 3) puts the target at (5, 20, 3).
                toPlayerTransform.SetPositionAndRotation(fromPlayerTransform.position + new Vector3(0, 20, 0), fromPlayerTransform.localRotation);
            }
            else
            {
                toPlayerTransform.SetPositionAndRotation(fromPlayerTransform.position, fromPlayerTransform.localRotation);
            }
        }

        public void OffOnLevelComplete()
        {
            // Invoke looks the method up by name, so the string must match OnDefaultCamera.
            Invoke("OnDefaultCamera", 3);
        }

        void OnDefaultCamera()
        {
            // Passing false only deactivates the current form's objects and skips the switch
            // logic.
            switch (playerTransformation)
            {
                case PlayerTransformation.LizardToDrone:
                    TransformToDrone(false, false);
                    break;
                case PlayerTransformation.DroneToLizard:
                    TransformToLizard(false, false);
                    break;
            }
            // Must come after the switch above, since both transform methods end by hiding the
            // default camera.
            defaultCamera.SetActive(true);
        }

        public void TransformPlayer()
        {
            // Flips to the form opposite the one the state marks as active.
            switch (playerTransformation)
            {
                case PlayerTransformation.LizardToDrone:
                    TransformToLizard(true,false);
                    break;
                case PlayerTransformation.DroneToLizard:
                    TransformToDrone(true, false);
                    break;
            }
        }

        void TransformToLizard(bool activeState, bool startActive)
        {
            lizardCamera.SetActive(activeState);
            lizardControllsPanel.SetActive(activeState);
            lizardShootingButton.gameObject.SetActive(activeState);
            shiftToDroneButton.gameObject.SetActive(activeState);
            playerLizardPrefab.SetActive(activeState);

            // The inner call passes false, so it only hides the drone and does not call back here;
            // the mutual calls stop after one level.
            if (activeState)
            {
                TransformToDrone(!activeState, false);
                SetPlayerPositions(playerLizardPrefab.transform, playerDronePrefab.transform, false); 
                EventHandler.OnCameraChange.Send(lizardCamera.GetComponent<Camera>());
                playerTransformation = PlayerTransformation.DroneToLizard;
                PlayVideo(lizardVideoName); 
                EventHandler.OnPlayerTransform.Send(playerLizardPrefab);
            }            
            // Runs on both paths, so a turn-off call also hides the default camera.
            defaultCamera.SetActive(false);
        }

        void TransformToDrone(bool activeState, bool startActive)
        {
            droneCamera.SetActive(activeState);
            droneControllsPanel.SetActive(activeState);
            droneShootingButton.gameObject.SetActive(activeState);
            shiftToLizardButton.gameObject.SetActive(activeState);
            playerDronePrefab.SetActive(activeState);

            if (activeState)
            {
                TransformToLizard(!activeState, false);
                // The drone is placed 20 units above the lizard.
                SetPlayerPositions(playerDronePrefab.transform, playerLizardPrefab.transform, true);
                EventHandler.OnCameraChange.Send(droneCamera.GetComponent<Camera>());
                playerTransformation = PlayerTransformation.LizardToDrone;
                PlayVideo(droneVideoName);
                EventHandler.OnPlayerTransform.Send(playerDronePrefab);
            }            
            defaultCamera.SetActive(false);
        }      
    }
}
