/*
 * Main-menu hub. On enable it shows the game description screen until gameDes is saved as 1, and
 * refreshes the cash label from saved cash. LoadLevel shows the loading screen and fills its bar,
 * scaled by 0.9, until the scene finishes loading; LevelSelectionController runs it as a
 * coroutine. The other methods quit the game, open the rating and more-games pages, start in-app
 * product 0 and show ads.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{

    public GameObject loadingScreen;
    public Image progressionBar;
    AsyncOperation asyncLoadLevel;
    public TextMeshProUGUI currentCash;
    public GameObject gameDesScreen; 
    private void OnEnable()
    {
        if(PlayerPrefs.GetInt("gameDes") == 0)
        {
            gameDesScreen.SetActive(true);
        }

        currentCash.text = PlayerPrefs.GetInt("currentCash").ToString();
    }
    public IEnumerator LoadLevel(string sceneName)
    {
        loadingScreen.SetActive(true); 

        asyncLoadLevel = SceneManager.LoadSceneAsync(sceneName);
        while(!asyncLoadLevel.isDone)
        {
            progressionBar.fillAmount = asyncLoadLevel.progress / .9f;
            yield return null; 
        }
    }

    public void OnGameQuit()
    {
        Application.Quit(); 
    }

    public void BtnRateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + ConsoliAds.Instance.bundleIdentifier);
    }

    public void BtnMoreGame()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    public void RemoveAds()
    {
        GSF_InAppController.Instance.BuyInAppProduct(0);
    }
    public void showAdd(int i)
    {
        
        // Ads show only while RemoveAds reads 0, the same check the gameplay screens use.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowBanner(0);
            ConsoliAds.Instance.ShowInterstitial(i);
        }
    }
}
