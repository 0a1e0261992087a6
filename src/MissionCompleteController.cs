using UnityEngine;
using TMPro;
/// <summary>
/// Opening this screen freezes the game and unlocks the next level.
/// </summary>
public class MissionCompleteController : MonoBehaviour
{
    private void OnEnable()
    {
        Time.timeScale = 0;
        // Each activation adds one, so showing the screen twice skips a level.
        PlayerPrefs.SetInt("gameProgression",PlayerPrefs.GetInt("gameProgression") + 1); 
        GP_SoundManager.Instance.TriggerWinSound();
    }
 
}
