/*
 * Seeds saved progress on first run. While the v1.0 key reads 0, Awake sets starting cash to
 * 50000, locks all four jobs, marks the description unseen, turns sound on and sets progression to
 * 0. It then sets v1.0 so this block runs only once.
 */
using UnityEngine;

public class GamePlayStatistic : MonoBehaviour
{

     void Awake()
    {

        if (PlayerPrefs.GetInt("v1.0") == 0)
        {
            PlayerPrefs.SetInt("currentCash",50000);
            PlayerPrefs.SetInt("job1", 0);
            PlayerPrefs.SetInt("job2",0);
            PlayerPrefs.SetInt("job3",0);
            PlayerPrefs.SetInt("job4",0);
            PlayerPrefs.SetInt("gameDes", 0);
            PlayerPrefs.SetInt("isSound",1);
            PlayerPrefs.SetInt("gameProgression",0);
           
            PlayerPrefs.SetInt("v1.0", 1);
        }
    }
}
