using UnityEngine;
using TMPro;

/// <summary>
/// This plays the fail sound when the fail screen starts.
/// </summary>
public class MissionFailHandler : MonoBehaviour
{

    
    // Start is called before the first frame update
    void Start()
    {
        GP_SoundManager.Instance.TriggerFailSound();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
