// Stand-in for the in-app store: it answers unpaid, so no purchase is made and nothing is saved.
using System;

public class GSF_InAppController
{
    public static readonly GSF_InAppController Instance = new GSF_InAppController();

    public void BuyInAppProduct(int index) => Console.WriteLine("purchase " + index + " not made");
}
