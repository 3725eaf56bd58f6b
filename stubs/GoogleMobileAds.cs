// Stand-in for the Google Mobile Ads (AdMob) Unity plug-in: no network. A request is answered on
// the next frame, filled unless a test has emptied the network (AdRequest.empty); showing an ad
// prints it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }

	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdRequest
	{
		/// <summary>
		/// Set only by a test, to leave every AdMob request unfilled.
		/// </summary>
		public static bool empty;

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	/// <summary>
	/// The loading and the events that banners and interstitials share.
	/// </summary>
	public abstract class AdView
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
		protected bool loaded;

		public void LoadAd(AdRequest request)
		{
			Engine.Later(() =>
			{
				loaded = !AdRequest.empty;
				if (loaded)
				{
					AdLoaded?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
				}
			});
		}

		/// <summary>
		/// A full-screen ad opens, shows and is closed at once, and is used up.
		/// </summary>
		protected void ShowFullScreen(string what)
		{
			loaded = false;
			AdOpened?.Invoke(this, EventArgs.Empty);
			Debug.Log("AdMob shows " + what);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : AdView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		public void Show()
		{
			Debug.Log("AdMob shows the banner at the " + position);
		}

		public void Destroy()
		{
			Debug.Log("AdMob removes the banner at the " + position);
		}
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded)
			{
				ShowFullScreen("an interstitial");
			}
		}
	}
}
