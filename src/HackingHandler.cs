using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills a progress image from zero, starting one second after enable.
/// </summary>
public class HackingHandler : MonoBehaviour
{
    public enum HackingType
    {
        PickingFiles,
        CopingFiles,
        DisableCameras,
        HackSecurityDoors,
        PlantingBomb,
        PickFile
    }

	public HackingType hackingType;

	public Image progressFillImage;
	private bool startCoping;
	public float progressSpeed;

    private void OnEnable()
    {
        ResetFillBarImage();
        Invoke("StartCopingFiles", 1f);
    }

    // Start is called before the first frame update
    private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
		if (startCoping)
		{
			// The target grows by 0.2 per second. fillAmount is clamped to 0 to 1, so once the
			// target passes 1 the fill settles at 1 and copying stops.
			progressSpeed += Time.deltaTime * 0.2f;
			progressFillImage.fillAmount = Mathf.Lerp(progressFillImage.fillAmount, progressSpeed, 2f * Time.fixedDeltaTime);
			if (progressFillImage.fillAmount == 1)
			{
				startCoping = false;
			}
		}
	}

	private void StartCopingFiles()
	{
		startCoping = true;
	}

	/// <summary>
	/// The image and the fill target are reset on enable, so each run fills from zero.
	/// </summary>
	private void ResetFillBarImage()
	{
		progressFillImage.fillAmount = 0;
		progressSpeed = 0;
	}
}
