/*
 * Sets up a level when it is enabled. It turns the second city environment on and the first off,
 * then spawns the controller prefab at the spawn point under controllerParent. By levelType, it
 * places the prefab children listed in carsIDs at carsPostions, making only the first car drivable
 * (type 1) or all of them (type 2), or moves child 1 to the tank spawn (type 3); types 0 and 4 add
 * nothing. Start then types the mission description and, for type-1 levels with several positions,
 * gives the collision detector its second car.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Level_Controller : MonoBehaviour {

    public Transform controllerParent;
    [Header("Level Type")]
    public int levelType;
    [Header("Generic Type Component")]
    public GameObject ControllerPrefab;
    public Transform spawnPosition;
    private GameObject usedController;
    public GameObject missionDescriptionScreen;

    [Header("Car Type Component")]
    public int[] carsIDs;
    public Transform[] carsPostions;
    public int totalCars;
    public bool isTruckGateOPen;

    [Header("Truck Type Component")]
    public int trunkID;
    public GameObject city1Evn, city2Evn , islandEvn;

    [Header("Tank Type Component")]

    public Transform[] tankSpawnPoint;


    public string missionDescription = "Mission Description!";
    private void OnEnable()
    {
        if (city2Evn != null)
        {
            city2Evn.SetActive(true);
        }
        if (city1Evn!= null)
        {
            city1Evn.SetActive(false);
        }
        usedController = Instantiate(ControllerPrefab, spawnPosition.position, spawnPosition.rotation, controllerParent);

        if (levelType == 0)
        {
           
        }
        else if(levelType == 1)
        {
            // Car Level 
        

            for (int a = 0; a < carsIDs.Length; a++)
            {
                // carsIDs entries are child indices of the spawned prefab and pair with
                // carsPostions by array position, so carsPostions needs at least as many entries.
                usedController.transform.GetChild(carsIDs[a]).gameObject.SetActive(true);
                usedController.transform.GetChild(carsIDs[a]).position = carsPostions[a].position;

                // Only the first listed car can be driven at the start; the others wait for
                // CarCollisionDetector to hand control over.
                if(a == 0)
                {
                    usedController.transform.GetChild(carsIDs[a]).GetComponent<RCC_CarControllerV3>().enabled = true; 
                }
            }

            
        }
        else if (levelType == 2)
        {
           

            for (int a = 0; a < carsIDs.Length; a++)
            {
                usedController.transform.GetChild(carsIDs[a]).gameObject.SetActive(true);
                usedController.transform.GetChild(carsIDs[a]).GetComponent<RCC_CarControllerV3>().enabled = true;
                usedController.transform.GetChild(carsIDs[a]).position = carsPostions[a].position;

            }
        }
        else if(levelType == 3)
        {
            usedController.transform.GetChild(1).position = tankSpawnPoint[0].position;
        }
        else if(levelType == 4)
        {
            
            
        }

    }

    private void Start()
    {
        // Start runs after OnEnable, so usedController already exists when the second car is
        // looked up below.
        StartCoroutine(HelperMethods.Instance.Typer(missionDescription,missionDescriptionScreen.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>()));
        missionDescriptionScreen.SetActive(true);
        if(levelType == 1 && carsPostions.Length > 1)
        {
            GameObject.FindGameObjectWithTag("CarCollisionDetector").GetComponent<CarCollisionDetector>().secondCar = usedController.transform.GetChild(carsIDs[1]).gameObject ;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
