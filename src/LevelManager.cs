/*
 * Gameplay singleton that resets the time scale to 1 on load, shows saved cash in the label, and
 * stores forwardInput for other scripts to read.
 */
using TMPro;
using UnityEngine; 
public class LevelManager : MonoBehaviour
{
    public TextMeshProUGUI currentCashTM;
    public static LevelManager Instance; 
    public float forwardInput; 

    public int selectedLevelID; 
    void Awake()
    {
        Instance = this;
        Time.timeScale = 1;
        currentCashTM.text = PlayerPrefs.GetInt("currentCash").ToString();
    }

    public  void PlaneForward(float inputValue)
    {
        forwardInput = inputValue; 
    }
}
