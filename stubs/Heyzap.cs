// Stand-in for the Heyzap ad service, which can't be reached here. No ad is ready until a test's own call to
// fetch makes one ready; show prints what it would show, and the ad is used up.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int flags) => Debug.Log("Heyzap started for " + publisherId);
}

public class HZAd<T>
{
	static readonly HashSet<string> ready = new HashSet<string>();

	public static void fetch(string tag) => ready.Add(tag);

	public static bool isAvailable(string tag) => ready.Contains(tag);

	public static void show(string tag)
	{
		ready.Remove(tag);
		Debug.Log("Heyzap shows " + typeof(T).Name + " " + tag);
	}
}

public class HZVideoAd : HZAd<HZVideoAd> { }

public class HZInterstitialAd : HZAd<HZInterstitialAd> { }

public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }
