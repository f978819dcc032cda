// Stand-in for the ad and billing service (an outside SDK, not rebuilt here): the object tagged
// "ads_obj". It shows no real ads and takes no payment: every purchase answers not paid.
using UnityEngine;

public class ad_service : MonoBehaviour
{
    public void start_ad()
    {
        Debug.Log("ad shown");
    }

    public void buy_remove_ads()
    {
        Debug.Log("remove ads: the purchase was not paid, the ads go on");
    }
}
