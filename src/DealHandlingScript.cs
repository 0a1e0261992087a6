using UnityEngine;
using UnityEngine.UI; 

/// <summary>
/// This holds the offer amount; ShowDealDialog does nothing yet.
/// </summary>
public class DealHandlingScript : MonoBehaviour
{
    public int offerDeal;
    public void ShowDealDialog()
    {
    }

}
