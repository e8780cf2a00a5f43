// Stand-in for the Google Mobile Ads SDK (no ad network here): ad loads never fill; a native ad is never created.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId) { }
		public static void Initialize(Action<object> initCompleteAction) { initCompleteAction?.Invoke(null); }
	}

	public class AdRequest
	{
		AdRequest() { }
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class UnifiedNativeAdEventArgs : EventArgs
	{
		public UnifiedNativeAd nativeAd { get; set; }
	}

	public class AdLoader
	{
		public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		AdLoader() { }

		public void LoadAd(AdRequest request)
		{
			// In this stub every load fails at once with "No fill" and the loaded event is never
			// raised. The real SDK requests an ad and reports the result later.
			OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public class Builder
		{
			public Builder(string adUnitId) { }
			public Builder ForUnifiedNativeAd() => this;
			public AdLoader Build() => new AdLoader();
		}
	}

	public class UnifiedNativeAd
	{
		UnifiedNativeAd() { }
		public string GetHeadlineText() => "";
		public string GetBodyText() => "";
		public string GetCallToActionText() => "";
		public Texture2D GetIconTexture() => null;
		public List<Texture2D> GetImageTextures() => new List<Texture2D>();
		public bool RegisterHeadlineTextGameObject(GameObject go) => false;
		public bool RegisterBodyTextGameObject(GameObject go) => false;
		public bool RegisterCallToActionGameObject(GameObject go) => false;
		public bool RegisterIconImageGameObject(GameObject go) => false;
		public bool RegisterAdChoicesLogoGameObject(GameObject go) => false;
		public int RegisterImageGameObjects(List<GameObject> gameObjects) => 0;
		public void Destroy() { }
	}
}
