using UnityEngine;

/// <summary>
/// Scrolls this mesh's texture diagonally on every frame and forwards open and close requests to the
/// referenced board.
/// </summary>
public class BoardCrackingHandler : MonoBehaviour
{
	public enum BoardType
	{
		CodeLock,
		PinLock
	}

	public BoardType doorType;

	public GameObject referenceBoard;
	private Material currentMaterial;
	private float rotationSpeed;

	// Start is called before the first frame update
	private void Start()
	{
		// Reading .material gives this renderer its own material instance, so the scrolling does
		// not affect other meshes that share it.
		currentMaterial = GetComponent<MeshRenderer>().material;
	}

	// Update is called once per frame
	private void Update()
	{
		// The offset grows by 0.2 per second on both axes.
		rotationSpeed += Time.deltaTime * 0.2f;
		currentMaterial.mainTextureOffset = new Vector2(rotationSpeed, rotationSpeed);
	}

	public void OpenBoard()
	{
		referenceBoard.GetComponent<BoardUnlocker>().OpenBoard();
	}

	public void CloseBoard()
	{
		referenceBoard.GetComponent<BoardUnlocker>().CloseBoard();
	}
}
