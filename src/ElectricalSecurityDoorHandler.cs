/*
 * Runs a hacking display each time the object is enabled: after one second three textured columns
 * scroll, the middle one the opposite way, while typing audio plays, then a coroutine stops them
 * one by one and shows a random digit sprite in each.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ElectricalSecurityDoorHandler : MonoBehaviour
{
	public RawImage col1, col2, col3;
	public Sprite[] Security_Number;
	public float rollingSpeed;
	public Image col1Image, col2Image, col3Image;
	private int randomSpriteNumber;
	private bool col1Bool = true, col2Bool = true, col3Bool = true;
	private bool startHacking;

	public AudioSource typingAudioSource;

	private void OnEnable()
	{
		ResetValues();
		Invoke("StartHacking", 1f);
	}

	// Start is called before the first frame update
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		if (startHacking)
		{
			if ((col1Bool || col2Bool) || col3Bool == true)
			{
				// The offset grows by two plus the frame time each frame, and stops growing once
				// all three columns have stopped.
				rollingSpeed += Time.deltaTime + 2f;
			}

			if (col1Bool)
			{
				col1.uvRect = new Rect(0, rollingSpeed, 1, 1);
			}

			if (col2Bool)
			{
				col2.uvRect = new Rect(0, -rollingSpeed, 1, 1);
			}

			if (col3Bool)
			{
				col3.uvRect = new Rect(0, rollingSpeed, 1, 1);
			}
		}
	}

	public void StartHacking()
	{
		startHacking = true;
		typingAudioSource.Play();
		StartCoroutine(HackingCoroutine());
	}

	public IEnumerator HackingCoroutine()
	{
		// Columns stop at 3, 4.5 and 6 seconds after StartHacking, and the completion log follows
		// one second later.
		yield return new WaitForSeconds(3);
		col1Bool = false;
		col1.gameObject.SetActive(false);
		// The integer overload excludes its upper bound, so indexes run 0 to 7 and Security_Number
		// needs at least eight sprites.
		randomSpriteNumber = Random.Range(0, 8);
		col1Image.sprite = Security_Number[randomSpriteNumber];
		col1Image.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		col2Bool = false;
		col2.gameObject.SetActive(false);
		randomSpriteNumber = Random.Range(0, 8);
		col2Image.sprite = Security_Number[randomSpriteNumber];
		col2Image.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		col3Bool = false;
		col3.gameObject.SetActive(false);
		randomSpriteNumber = Random.Range(0, 8);
		col3Image.sprite = Security_Number[randomSpriteNumber];
		// The audio stops as the last column stops, just before the third digit is shown.
		typingAudioSource.Stop();
		col3Image.gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);

		Debug.Log("Electrical Door Hacking Complete");
	}

	private void ResetValues()
	{
		col1Bool = true;
		col2Bool = true;
		col3Bool = true;
		startHacking = false;
		// A finished roll left the columns hidden and the numbers shown.
		col1.gameObject.SetActive(true);
		col2.gameObject.SetActive(true);
		col3.gameObject.SetActive(true);
		col1Image.gameObject.SetActive(false);
		col2Image.gameObject.SetActive(false);
		col3Image.gameObject.SetActive(false);
	}
}
