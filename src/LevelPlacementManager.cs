/*
 * Activates the one child of this object whose index equals the selected level ID on the
 * DataHolder-tagged holder, so the children must be ordered by level ID.
 */
using UnityEngine;

public class LevelPlacementManager : MonoBehaviour
{

    public UserStatsHolder mainMenuDataHolder;


    void Start()
    {
        mainMenuDataHolder = GameObject.FindGameObjectWithTag("DataHolder").GetComponent<UserStatsHolder>();
        gameObject.transform.GetChild(mainMenuDataHolder.selectedLevelID).gameObject.SetActive(true); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
