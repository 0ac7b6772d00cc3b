// A plain stand-in of the AdMob ad service: it shows nothing and only says that an ad was asked for.
using UnityEngine;

public class AdManager
{
    public static void showAdMob() => Debug.Log("ad asked for (AdMob stand-in, nothing shown)");
}
