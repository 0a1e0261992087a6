/*
 * Points the minimap's player transform at cars[ID], where ID is a car index taken from the level.
 */
using UnityEngine;

public class MiniMapCarAssignerScript : MonoBehaviour
{

    public GameObject[] cars; 
    public void AssignCar(int ID)
    {
        GetComponent<MapCanvasController>().playerTransform = cars[ID].transform; 
    }
}
