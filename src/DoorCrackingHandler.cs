using UnityEngine;

/// <summary>
/// Scrolls this mesh's texture diagonally on every frame to animate the cracking effect.
/// </summary>
public class DoorCrackingHandler : MonoBehaviour
{
    public DoorsType doorType;         
    Material currentMaterial;
    float rotationSpeed;

    // Start is called before the first frame update
    void Start()
    {        
        // Gives the renderer its own material instance, so only this mesh scrolls.
        currentMaterial = GetComponent<MeshRenderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        rotationSpeed += Time.deltaTime*0.2f;
        currentMaterial.mainTextureOffset = new Vector2(rotationSpeed, rotationSpeed);
    }
}
