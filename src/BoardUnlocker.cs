using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the board's "Open" animator bool.
/// </summary>
public class BoardUnlocker : MonoBehaviour
{
	public Animator boardAnimator;

	// Start is called before the first frame update
	private void Start()
	{
		boardAnimator = GetComponent<Animator>();
	}

	public void OpenBoard()
	{
		// The animator is enabled first, so an animator that starts disabled plays its open state
		// on the first call.
		boardAnimator.enabled = true;
		boardAnimator.SetBool("Open", true);
	}

	public void CloseBoard()
	{
		boardAnimator.SetBool("Open", false);
	}
}
