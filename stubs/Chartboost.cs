// Stand-in for the Chartboost SDK: no network. A cached ad is there from the next frame, and none
// once a test has emptied the network (Chartboost.empty); showing one prints it and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation { Default, Startup, MainMenu, GameOver, LevelComplete, Achievements }

	public static class Chartboost
	{
		/// <summary>
		/// Set only by a test, to leave the network with no ad.
		/// </summary>
		public static bool empty;
		internal static readonly HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial(CBLocation location) { Cache("interstitial", location); }
		public static bool hasInterstitial(CBLocation location) { return Has("interstitial", location); }
		public static void showInterstitial(CBLocation location) { Show("interstitial", location); }

		public static void cacheRewardedVideo(CBLocation location) { Cache("rewarded video", location); }
		public static bool hasRewardedVideo(CBLocation location) { return Has("rewarded video", location); }
		public static void showRewardedVideo(CBLocation location) { Show("rewarded video", location); }

		public static void cacheMoreApps(CBLocation location) { Cache("more apps", location); }
		public static bool hasMoreApps(CBLocation location) { return Has("more apps", location); }
		public static void showMoreApps(CBLocation location) { Show("more apps", location); }

		static void Cache(string kind, CBLocation location)
		{
			Engine.Later(() => cached.Add(kind + " " + location));
		}

		static bool Has(string kind, CBLocation location)
		{
			return !empty && cached.Contains(kind + " " + location);
		}

		static void Show(string kind, CBLocation location)
		{
			if (Has(kind, location))
			{
				cached.Remove(kind + " " + location);
				Debug.Log("Chartboost shows " + kind + " at " + location);
			}
		}
	}
}
