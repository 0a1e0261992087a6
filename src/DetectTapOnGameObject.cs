/*
 * Lets the player buy one of four jobs by tapping a shutter. On each new press it raycasts from
 * the main camera, and if the hit object is named Shutter_1 to Shutter_4 it compares saved cash
 * with the matching jobsAmount entry. With enough cash it saves the reduced amount, starts
 * HelperMethods.ReductCash to count the label down, animates the matching shutter, disables the
 * tapped collider and shows the mission-complete screen six seconds later. Otherwise it only shows
 * a not-enough-cash message in the shared dialog.
 */
using TMPro;
using UnityEngine;

public class DetectTapOnGameObject : MonoBehaviour
{
    /// <summary>
    /// Prices are indexed by shutter number minus one, so this array needs four entries, and so
    /// does shutters, once all four shutters can be hit.
    /// </summary>
    public int[] jobsAmount;
    public GameObject[] shutters;
    public GameObject successfullBuyedDialog;
    public GameObject missionCompleteScreen; 
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // This is true only on the frame the button goes down, so holding the press does not
        // repeat a purchase.
        if (Input.GetMouseButtonDown(0))
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Only the nearest collider on the ray counts, so a shutter behind another collider
            // cannot be tapped.
            if (Physics.Raycast(ray, out hit))
            {
                print("Enter");

                // Shutters are matched by exact GameObject name, so renaming one stops its
                // purchase from being found.
                if (hit.transform.name == "Shutter_1")
                {
                    print("S1");
                    // Equal cash is enough: with 50000 saved and a 50000 price the purchase
                    // succeeds and leaves 0.
                    if (PlayerPrefs.GetInt("currentCash")>= jobsAmount[0])
                    {

                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Succesfully Unlock Your First Job!";
                        successfullBuyedDialog.SetActive(true);
                        // Saved cash is written before the label animation starts, so the stored
                        // value is already final while the label is still counting down.
                        PlayerPrefs.SetInt("currentCash",PlayerPrefs.GetInt("currentCash")- jobsAmount[0]);
                        // Each shutter uses its own step size (40000 here, then 10000, 100000 and
                        // 100000), which only sets how many 0.05-second ticks the countdown takes;
                        // for example a 120000 price at 40000 takes three ticks.
                        StartCoroutine(HelperMethods.Instance.ReductCash(jobsAmount[0], 40000));
                        shutters[0].GetComponent<Animator>().enabled = true;
                        // Disabling the tapped collider keeps the same shutter from being bought
                        // twice.
                        hit.transform.GetComponent<Collider>().enabled = false;
                        Invoke("ShowMissionCompleteScreen", 6.0f);
                    }
                    else
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Don't Have Enough Cash To Buy This Job!";
                        successfullBuyedDialog.SetActive(true);
                        

                    }
                   
                   
                }
                else if (hit.transform.name == "Shutter_2")
                {

                    if (PlayerPrefs.GetInt("currentCash") >= jobsAmount[1])
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Succesfully Unlock Your Second Job!";
                        successfullBuyedDialog.SetActive(true);
                        PlayerPrefs.SetInt("currentCash", PlayerPrefs.GetInt("currentCash") - jobsAmount[1]);
                        StartCoroutine(HelperMethods.Instance.ReductCash(jobsAmount[1], 10000));
                        shutters[1].GetComponent<Animator>().enabled = true;
                        hit.transform.GetComponent<Collider>().enabled = false;
                        Invoke("ShowMissionCompleteScreen", 6.0f);
                    }
                    else
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Don't Have Enough Cash To Buy This Job!";
                        successfullBuyedDialog.SetActive(true);
                    }
                }
                else if (hit.transform.name == "Shutter_3")
                {
                    print("S3");
                    if (PlayerPrefs.GetInt("currentCash") >= jobsAmount[2])
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Succesfully Unlock Your Third Job!";
                        successfullBuyedDialog.SetActive(true);
                        PlayerPrefs.SetInt("currentCash", PlayerPrefs.GetInt("currentCash") - jobsAmount[2]);
                        StartCoroutine(HelperMethods.Instance.ReductCash(jobsAmount[2], 100000));
                        shutters[2].GetComponent<Animator>().enabled = true;
                        hit.transform.GetComponent<Collider>().enabled = false;
                        Invoke("ShowMissionCompleteScreen", 6.0f);
                    }
                    else
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Don't Have Enough Cash To Buy This Job!";
                        successfullBuyedDialog.SetActive(true);
                    }
                }

                else if (hit.transform.name == "Shutter_4")
                {
                    print("S4");
                    if (PlayerPrefs.GetInt("currentCash") >= jobsAmount[3])
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Succesfully Unlock Your Fourth Job!";
                        successfullBuyedDialog.SetActive(true);
                        PlayerPrefs.SetInt("currentCash", PlayerPrefs.GetInt("currentCash") - jobsAmount[3]);
                        StartCoroutine(HelperMethods.Instance.ReductCash(jobsAmount[3], 100000));
                        shutters[3].GetComponent<Animator>().enabled = true;
                        hit.transform.GetComponent<Collider>().enabled = false;
                        Invoke("ShowMissionCompleteScreen", 6.0f);
                    }
                    else
                    {
                        successfullBuyedDialog.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "You Don't Have Enough Cash To Buy This Job!";
                        successfullBuyedDialog.SetActive(true);
                    }
                }


            }
        }
    }

    /// <summary>
    /// Hides this detector, which stops its Update polling, and shows its own mission-complete
    /// screen rather than the one held by HelperMethods.
    /// </summary>
    void ShowMissionCompleteScreen()
    {
        gameObject.SetActive(false);
        missionCompleteScreen.SetActive(true);
    }
}
