using UnityEngine;
using UnityEngine.UI; 

/// <summary>
/// This sits on a deal dialog and shows it with its offer amount.
/// </summary>
public class DealHandlingScript : MonoBehaviour
{
    public int offerDeal;
    public void ShowDealDialog()
    {
        GetComponent<DealDialogController>().dealAmount = offerDeal;
        gameObject.SetActive(true);
    }

}
