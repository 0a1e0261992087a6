/*
 * Types the game description pages letter by letter, one page per Next press. Start types
 * des[currentCountDes]. When a page finishes, Next appears, or Done instead once index 3 is
 * reached. Done enables the panel's Animator and saves gameDes as 1, which MainMenuController
 * checks before showing this screen again; DisablePanel hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class GameDescriptionHandler : MonoBehaviour
{

    public string [] des;
    public int currentCountDes;
    public TextMeshProUGUI desTM;
    public  GameObject btnNext, btnDone;



    private void Start()
    {
        desTM.text = string.Empty;
        StartCoroutine(Typer(des[currentCountDes], desTM));

    }


    IEnumerator Typer(string instruction, TextMeshProUGUI textBox)
    {
        yield return new WaitForSeconds(0.04f);
        foreach (char character in instruction)
        {
            MMSoundManager.Instance.TriggerTypingEffect();
            textBox.text = textBox.text + character;
            yield return new WaitForSeconds(0.04f);

        }
        btnNext.SetActive(true);
        if(currentCountDes == 3)
        {
            btnNext.SetActive(false);
            btnDone.SetActive(true);
        }
    } 



    public void BtnNext()
    {
        desTM.text = string.Empty;
        btnNext.SetActive(false);
        currentCountDes++;
        // Page index 3 is the last one reached, so des needs at least four entries.
        StartCoroutine(Typer(des[currentCountDes], desTM));
    }

    public void BtnDone()
    {
        GetComponent<Animator>().enabled = true;
        PlayerPrefs.SetInt("gameDes", 1);
    }

    public void DisablePanel()
    {
        gameObject.SetActive(false);
    }

}
