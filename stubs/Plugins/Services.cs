// Stand-ins for the store, games-service and analytics plug-ins: IAPPlugin (the store always
// answers unpaid; only a test's own call raises the purchase events), GooglePlugin over a
// GooglePlayGames stand-in, GoogleAnalyticsV4 and AGameUtils. Each call logs one line.
using System;
using UnityEngine;

public static class IAPPlugin
{
	/// <summary>(category, product id, amount); plain delegates, raised only by a test's own call.</summary>
	public static Action<string, string, float> onPurchaseSuccessfullEvent;
	public static Action<string, string, float> onRestorePurchasesEvent;

	public static void BuyProduct(string productId) { Debug.Log("IAPPlugin: BuyProduct " + productId + ": not paid"); }
}

public class GooglePlugin : MonoBehaviour
{
	public void SignIn() { GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(); }
	public void SubmitScore(int score) { GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, "leaderboard"); }
}

namespace GooglePlayGames
{
	/// <summary>Signs in and submits leaderboard scores; each logs one line.</summary>
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void Authenticate() { Debug.Log("PlayGamesPlatform: signed in"); }
		public void ReportScore(long score, string board) { Debug.Log("PlayGamesPlatform: score " + score + " to " + board); }
	}
}

public class GoogleAnalyticsV4
{
	static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
	public static GoogleAnalyticsV4 getInstance() { return instance; }
	public void LogScreen(string title) { Debug.Log("GoogleAnalyticsV4: LogScreen " + title); }
}

public static class AGameUtils
{
	/// <summary>Opens the store's rating page.</summary>
	public static void rateUsLink() { Application.OpenURL("market://details?id=com.example.shooter"); }
}
