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
        // Progression rises only to the level after the one played, so a replay or a second showing skips no level.
        PlayerPrefs.SetInt("gameProgression",System.Math.Max(PlayerPrefs.GetInt("gameProgression"), UserStatsHolder.Instance.selectedLevelID + 1)); 
        GP_SoundManager.Instance.TriggerWinSound();
    }
 
}
