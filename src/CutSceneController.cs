using UnityEngine;

/// <summary>
/// This holds the two alternative cut-scene roots, and DealDialogController turns one of them on.
/// </summary>
public class CutSceneController : MonoBehaviour
{

    public GameObject set_1, set_2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
