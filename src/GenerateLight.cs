using UnityEngine;

/// <summary>
/// Applies a lightmap index and its scale and offset to this renderer at start.
/// </summary>
public class GenerateLight : MonoBehaviour
{
    public int index;
    public float x;
    public float y;
    public float tx;
    public float ty;
    // Use this for initialization
    void Start()
    {

        Renderer r = GetComponent<Renderer>();
        r.lightmapIndex = index;
        // The vector packs scale x, scale y, offset x, offset y in that order.
        r.lightmapScaleOffset = new Vector4(x, y, tx, ty);

    }

    // Update is called once per frame
    void Update()
    {

    }


}
