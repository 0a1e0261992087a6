/*
 * Trigger that moves a car stage along when something enters it. With a follow-up trigger
 * assigned, it gives driving control to secondCar, points the minimap at the second car, and two
 * seconds later turns on the follow-up and hides itself. With no follow-up and neither shop flag
 * set, it shows mission complete after one second. A set shop flag opens the deal dialog and hides
 * the trigger at once.
 */
using UnityEngine;

public class CarCollisionDetector : MonoBehaviour
{


    public GameObject car2Collider;
    /// <summary>
    /// Level_Controller.Start fills this in for type-1 levels that have more than one car position.
    /// </summary>
    public GameObject secondCar;

    public bool sandeeCarShop;
    public bool jasonCarShop;
    [Header("For Dealing Level")]
    public GameObject dealDialog;
    private void OnTriggerEnter(Collider col)
    {
        print("RTrigger");
        print(" TAG : " + col.gameObject.tag);
        if (car2Collider != null)
        {
            col.transform.parent.GetComponent<RCC_CarControllerV3>().enabled = false;
            secondCar.GetComponent<RCC_CarControllerV3>().enabled = true;
            // carsIDs[1] is the second car's child index, so the level needs at least two car IDs
            // here.
            GameObject.FindGameObjectWithTag("MiniMap").GetComponent<MiniMapCarAssignerScript>().AssignCar(GameObject.FindGameObjectWithTag("LevelController").GetComponent<Level_Controller>().carsIDs[1]);
            Invoke("EnablingSecondCollisionDetector", 2.0f);
        }
        else if (car2Collider == null && !sandeeCarShop && !jasonCarShop)
        {
            Invoke("EnableMissionCompleteScreen", 1.0f);
        }

        if (sandeeCarShop)
        {
            dealDialog.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (jasonCarShop)
        {
            dealDialog.SetActive(true);
            gameObject.SetActive(false);
        }
    }


     void EnablingSecondCollisionDetector()
    {
        if (car2Collider != null)
        {
            car2Collider.SetActive(true);
        }
        gameObject.SetActive(false);
    }

    void EnableMissionCompleteScreen()
    {
        HelperMethods.Instance.ShowMissionCompleteScreen();
    }

    public void EnablingTriggerPoint()
    {
        Invoke("TimeEnable",8f);
    }

    void TimeEnable()
    {
        gameObject.SetActive(true);
    }

}
