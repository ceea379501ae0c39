// Stand-in for the ad kit: it prints what it would show. No ad is shown and no reward is granted.
using UnityEngine;

public static class AdConstants
{
	public enum States { OnBecomeActive, OnPlaying, OnPause, OnGameOver, OnRewarded, OnMoreGames }

	public static States currentState;
	public static string packageName = "com.example.wrestling";
	public static int shouldBannerShowInMatch = 1;
	public static bool isfirstTime = true;
}

public class AdManager : MonoBehaviour
{
	public void ChangeState()
	{
		Debug.Log("Ads: " + AdConstants.currentState + " (no ad shown, nothing granted)");
	}
}

public class AdController : MonoBehaviour
{
	public void ShowBannerAd()
	{
		Debug.Log("Ads: banner shown");
	}

	public void HideBannerAd()
	{
		Debug.Log("Ads: banner hidden");
	}
}
