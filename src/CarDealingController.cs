using UnityEngine;

/// <summary>
/// This holds the data for a dealing level; nothing reads it at run time here.
/// </summary>
public class CarDealingController : MonoBehaviour
{

    public  int [] dealAmounts; 
    public bool dealer1, dealer2;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
