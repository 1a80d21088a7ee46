// Stand-in for the AdMob ad plug-in: an ad service, not rebuilt; each call logs that the ad was shown.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public void showBanner () { Debug.Log ("banner ad shown"); }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial () { Debug.Log ("interstitial ad shown"); }
}
