// A stand-in for the AdMob plug-in: no ad service is reached and no ad is shown; each call prints
// what was asked for.
using System;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid {
	public static void init(string id) {
		Console.WriteLine("AdMob stand-in: init with " + id);
	}
	public static void createBanner(AdMobAndroidAd kind, AdMobAdPlacement place) {
		Console.WriteLine("AdMob stand-in: a " + kind + " banner at " + place + " was asked for");
	}
}
