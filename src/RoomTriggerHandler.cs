using DalbeNix;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Enemies and cameras that belong to one named room.
/// </summary>
[System.Serializable]
public class RoomInfo
{
    public RoomName roomName;
    public List<GameObject> roomEnemies;
    public List<GameObject> roomCameras;
}

public class RoomTriggerHandler : MonoBehaviour
{

    public List<RoomInfo> roomsList;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
