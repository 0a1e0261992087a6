/*
 * Checkpoint trigger for level 1 that plays the reach sound on any entry and then acts by
 * checkpoint number. Checkpoint 1 starts the garage gate animation and turns on the shutter tap
 * detector. Checkpoint 2 shows an alert telling the player to tap a shutter. Both cases hide the
 * checkpoint so it fires once; any other level or checkpoint ID only plays the sound.
 */
using TMPro;
using UnityEngine;

public class CheckPointDetector : MonoBehaviour
{

    [Header("Generic Field")]
    public int levelID;
    public int checkPointID;
    [Header("Leve 1")]
    public GameObject garageGate;

    [Header("Leve 1")]
    public GameObject tapDetector;


    [Header("Leve 1")]
    public GameObject genericAlertDialog;


    public DetectTapOnGameObject detectTapScript;


    void OnTriggerEnter(Collider col)
    {
        GP_SoundManager.Instance.TriggerReachEffect();
        if(levelID == 1 && checkPointID == 1)
        {
            garageGate.GetComponent<Animator>().enabled = true;
            gameObject.SetActive(false);
            tapDetector.SetActive(true);

           
        }
        else if(levelID == 1 && checkPointID == 2)
        {
           genericAlertDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Tap On the Shutter You Want To Unlock!";
           genericAlertDialog.SetActive(true);
           gameObject.SetActive(false);
        }


    }

   
}
