using UnityEngine;

/// <summary>
/// This stores the chosen level index on a scene object that lives on across scene loads.
/// </summary>
public class UserStatsHolder : MonoBehaviour
{
    public static UserStatsHolder Instance;

    public int selectedLevelID; 

    void Awake()
    {
        // The main menu opened again makes a second holder, which gives way to the first.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
