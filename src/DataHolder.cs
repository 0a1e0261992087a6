using UnityEngine;

/// <summary>
/// This stores the chosen level index on a scene object.
/// </summary>
public class DataHolder : MonoBehaviour
{

    public int SelectedLevel; 
}
