/*
 * Level-select menu. Each time it is enabled it unlocks buttons up to the saved progression. A
 * level click stores its ID in UserStatsHolder and loads the gameplay scene through the menu
 * controller, and Next and Back swap between two pages of level buttons.
 */
using UnityEngine;
using UnityEngine.UI; 
public class LevelSelectionController : MonoBehaviour
{

    public GameObject[] levelParts, btnLevels;
    public GameObject btnNext, btnBack; 
    public int ID;


    public MainMenuController menuController; 
    
    public void OnLevelClick(int levelID)
    {
        UserStatsHolder.Instance.selectedLevelID = levelID;
        StartCoroutine(menuController.LoadLevel("GamePLay_"));
       
    }

    private void OnEnable()
    {
        SetUnLockingStatus();
    }

    void SetUnLockingStatus()
    {
        int progression =  PlayerPrefs.GetInt("gameProgression");
        print("IN SetLoocK");
        // Unlocks indices 0 through progression, capped by the button count; for example,
        // progression 2 unlocks three buttons. It never relocks a button and hides each unlocked
        // button's child 1.
        for(int a =0; a<= progression && a < btnLevels.Length; a++)
        {
            print("IN SetLoocK_");
            btnLevels[a].GetComponent<Button>().interactable = true;
            btnLevels[a].transform.GetChild(1).gameObject.SetActive(false);
        
        }
    }
        
    

    public void BtnNextLevels()
    {
        btnNext.SetActive(false);
        btnBack.SetActive(true);
        levelParts[1].SetActive(true);
        levelParts[0].SetActive(false);

    }

    public void BtnPrevioiusLevel()
    {
        btnBack.SetActive(false);
        btnNext.SetActive(true);
        levelParts[0].SetActive(true);
        levelParts[1].SetActive(false);
    }
}
