// Stand-ins for the phone services that the game's plug-ins reach: the AdMob and StartApp ad networks,
// Google Analytics and the share sheet. Nothing is fetched or sent: each keeps what was asked of it.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AdvertisementHandler
{
	public static bool enabled, shown;

	public static void EnableAds() { enabled = true; }
	public static void ShowAds() { shown = true; }
	public static void HideAds() { shown = false; }
}

public static class StartAppHandler
{
	public static bool initialized;
	public static int interstitials;

	public static void inicializar() { initialized = true; }
	public static void mostrarIntersticial() { interstitials++; }
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public List<string> screens = new List<string>();

	void Awake() { instance = this; }

	public void LogScreen(string title) { screens.Add(title); }
}

public static class ShareHandler
{
	public static int shares;

	public static IEnumerator share()
	{
		shares++;
		yield return null;
	}
}
