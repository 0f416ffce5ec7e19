// Stand-ins for the ad services (AdMob, Heyzap, Unity Ads, StartApp), which cannot be had here: they show
// no ad; each call prints one line on standard output of what it was asked, with the id it was given.
using System;

namespace admob
{
	public class Admob
	{
		static readonly Admob instance = new Admob ();

		public static Admob Instance ()
		{
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId)
		{
			Console.WriteLine ("AdMob stand-in: initAdmob " + bannerId + " " + interstitialId + ", no ad shown");
		}

		public void loadInterstitial ()
		{
			Console.WriteLine ("AdMob stand-in: loadInterstitial, no ad loaded");
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags)
	{
		Console.WriteLine ("Heyzap stand-in: start " + publisherId + ", no ad shown");
	}
}

public static class HZVideoAd
{
	public static void fetch (string tag)
	{
		Console.WriteLine ("Heyzap stand-in: fetch video " + tag + ", no ad loaded");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId)
		{
			System.Console.WriteLine ("Unity Ads stand-in: Initialize " + gameId + ", no ad shown");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init ()
		{
			Console.WriteLine ("StartApp stand-in: init");
		}

		public static void loadAd ()
		{
			Console.WriteLine ("StartApp stand-in: loadAd, no ad loaded");
		}

		public static void showSplash ()
		{
			Console.WriteLine ("StartApp stand-in: showSplash, no splash shown");
		}
	}
}
