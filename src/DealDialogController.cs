/*
 * Completes a deal. DealDone adds dealAmount to the saved cash at once, then a coroutine counts
 * the on-screen cash up in steps of 25000, one step every 0.05 seconds. When counting ends it
 * spawns the cut-scene prefab at location and shows its first or second set according to set_1. It
 * then hides the object tagged Controller and this dialog.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class DealDialogController : MonoBehaviour
{


    public int dealAmount;
    public TextMeshProUGUI currentCashTM;

    public GameObject AnimationPrefab; 
    public Transform location;

    public bool set_1,set_2;
    
    public void DealDone()
    {
        PlayerPrefs.SetInt("currentCash",PlayerPrefs.GetInt("currentCash")+dealAmount);
        StartCoroutine(AddCash(dealAmount,25000));
    }

    IEnumerator AddCash(int amount,int multiplier)
    {
        print("cash Is Adding Amount : "+amount+"   multiplier "+multiplier);
        for (int a = 0; a < amount; a += multiplier)
        {
            print("ADDING");
            yield return new WaitForSeconds(.05f);
            print("After");
            // The last step adds only the remainder; for example 60000 rises by 25000, 25000, then
            // 10000.
            currentCashTM.text = (int.Parse(currentCashTM.text) + System.Math.Min(multiplier, amount - a)).ToString();
        }

        GameObject cutScene = Instantiate(AnimationPrefab, location.position, Quaternion.identity);
        if (set_1)
        {
            cutScene.GetComponent<CutSceneController>().set_1.SetActive(true);
        }
        else
        {
            cutScene.GetComponent<CutSceneController>().set_2.SetActive(true);
        }

        GameObject.FindGameObjectWithTag("Controller").SetActive(false);
        gameObject.SetActive(false);

        

    }


}
