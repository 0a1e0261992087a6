/*
 * Gameplay-scene singleton behind menu buttons, scene loading, cash-label animation, typed text
 * and the mission-complete and success screens. Scene loads show a loading screen and fill its bar
 * from async progress until loading is done. The cash counters step the on-screen label toward its
 * new value every 0.05 seconds but never touch saved cash, which callers write themselves; AddCash
 * then shows mission complete two seconds later. Pausing and the mission-complete screen show an
 * interstitial unless RemoveAds is set.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HelperMethods : MonoBehaviour
{
    public static HelperMethods Instance;
    public TextMeshProUGUI currentCashTM;

    public GameObject missionCompleteScreen, showMissionDealDes,successPanel;
    public string successTM; 

    public GameObject loadingScreen;
    public Image progressionBar;
    AsyncOperation asyncLoadLevel;


    void Awake()
    {
        Instance = this; 
    }

    public void BtnRestart()
    {
         StartCoroutine(LoadLevel("GamePLay_"));
    }
    public void BtnResume()
    {
        Time.timeScale = 1;
    }
    public void BtnMainMenu()
    {
        StartCoroutine(LoadLevel("MainMenu"));
    
    }
    public void BtnRateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + ConsoliAds.Instance.bundleIdentifier);
    }
    public void BtnMoreGames()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }
    public void BtnRemoveAds()
    {
        GSF_InAppController.Instance.BuyInAppProduct(0);
    }

    public void btnNext()
    {
        // Advances the level index on the data holder before reloading the gameplay scene;
        // LevelPlacementManager reads this index to pick which level to show.
        GameObject.FindGameObjectWithTag("DataHolder").GetComponent<UserStatsHolder>().selectedLevelID++;
        StartCoroutine(LoadLevel("GamePLay_"));
    }


    public IEnumerator LoadLevel(string sceneName)
    {
        loadingScreen.SetActive(true);

        asyncLoadLevel = SceneManager.LoadSceneAsync(sceneName);
        while (!asyncLoadLevel.isDone)
        {
            // Async progress stops at 0.9 until the scene activates, so dividing by 0.9 fills the
            // bar completely at that point; for example, 0.45 fills half.
            progressionBar.fillAmount = asyncLoadLevel.progress / .9f;
            yield return null;
        }
    }

    public IEnumerator ReductCash(int amount, int multiplier)
    {
        print("_Reducting");
        for (int a = 0; a < amount; a += multiplier)
        {
            yield return new WaitForSeconds(.05f);
            // Each tick subtracts the step or the smaller remainder; for example, 120000 with a
            // step of 40000 takes three ticks. The label must hold a plain integer for int.Parse
            // to succeed.
            currentCashTM.text = (int.Parse(currentCashTM.text) - System.Math.Min(multiplier, amount - a)).ToString();
        }
    }



    public void EnablingAllRaycasters()
    {
        // FindObjectsOfType returns only active raycasters, so raycasters on inactive canvases
        // stay unchanged.
        GraphicRaycaster[] raycasters = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
        for (int i = 0; i < raycasters.Length; i++)
        {
            raycasters[i].enabled = true;
        }
    }

    public void ShowMissionCompleteScreen()
    {
        if(PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(Random.Range(3,5));
        }
        missionCompleteScreen.SetActive(true);
    }


    public IEnumerator AddCash(int amount, int multiplier)
    {
        print("cash Is Adding");
        for (int a = 0; a < amount; a += multiplier)
        {
            yield return new WaitForSeconds(.05f);
            currentCashTM.text = (int.Parse(currentCashTM.text) + System.Math.Min(multiplier, amount - a)).ToString();
        }
        Invoke("ShowMissionCompleteScreen", 2.0f);
    }

    public void ShowMissionDealScreen()
    {
        showMissionDealDes.SetActive(true);
    }

    public IEnumerator Typer(string instruction, TextMeshProUGUI textBox)
    {
        yield return new WaitForSeconds(0.04f);
        foreach (char character in instruction)
        {
            GP_SoundManager.Instance.TriggerTypingEffect();
            textBox.text = textBox.text + character;
            yield return new WaitForSeconds(0.04f);


        }
    }

    public void RevertTime()
    {

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
           
        
        
        // Toggles pause: any time scale other than exactly 1 counts as paused and resumes to 1.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }else
        {
            Time.timeScale = 1;
        }
    }

    public void SuccesPanelEnabler()
    {
        // Shows the success panel five seconds later and types successTM into its grandchild text.
        Invoke("SPanelEnaler",5.0f);
    }

   void SPanelEnaler()
    {
        successPanel.SetActive(true);
        StartCoroutine(Typer(successTM, successPanel.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>()));
    }
}
