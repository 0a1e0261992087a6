// Stand-in for the minimap asset: it only holds the transform the minimap follows.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}
