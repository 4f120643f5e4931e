// Stand-in for the ad and billing layers: ads are asked for and logged but none is shown, so no
// reward is ever given; billing answers unpaid and restores nothing.
using UnityEngine;

public static class AdConstants
{
	public enum States { OnMainMenu, OnRewarded, OnGameOver, OnHalfSummaryMenu, OnPlaying, OnMoreGames, OnBecomeActive }
	public static States currentState;
	public static string unityRewardedVideoID = string.Empty;
	public static int shouldBannerShowInMatch = 1;
	public static string packageName = "com.example.fightinggame";
	public static string developerAccountLink = "https://play.google.com/store/apps/developer?id=Example";

	public static bool shouldDisplayAds() { return !IAPGameConstants.noAdsPurchased; }
}

public class AdController : MonoBehaviour
{
	public void ChangeState()
	{
		string video = AdConstants.currentState == AdConstants.States.OnRewarded ? " " + AdConstants.unityRewardedVideoID : string.Empty;
		Debug.Log("Ads: " + AdConstants.currentState + video + " asked, no ad shown");
	}
	public void ShowBannerAd() { Debug.Log("Ads: banner asked, none shown"); }
	public void HideBannerAd() { Debug.Log("Ads: banner hidden"); }
}

public static class IAPGameConstants
{
	/// <summary>Never set by the stand-in: only a test's own call owns the purchase.</summary>
	public static bool noAdsPurchased;
	public static void IAP_NoAds() { Debug.Log("Billing: remove ads not purchased"); }
	public static void IAP_RestorePurchases() { Debug.Log("Billing: nothing to restore"); }
}
