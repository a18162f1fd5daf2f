/*
 * Holds the gameplay screen's current state and references to its panels and next button, all
 * assigned in the inspector; the class declares no methods, so nothing here shows or hides them.
 */
using DevPlayerControll;
using TMPro;
using UnityEngine.UI;
using UnityEngine;

namespace DalbeNix
{
public class GamePlayHandler : DevMonoBehaviour
{
	public enum GamePlayState
	{
		Objective,
		GamePlay,
		PauseScreen,
		LevelFail,
		LevelComplete,
        RateUs,
        PinCodeSecurityCamera
    }

    [DevEditorToolbar("UI Panels")]
	public GamePlayState gamePlayState;
	public GameObject pausePanel;
	
	public GameObject revivePanel;
	public GameObject levelFailPanel;
	public GameObject levelCompletePanel;

    public GameObject EnjoyingGame;
    public GameObject Mail;
    public GameObject RateUs;

    [Header("----- UI Buttons -----")]
    [DevEditorToolbar("Other UI")]
	public Button nextButton;
}
}
