// Stand-in for the ad network's interstitials: no network; an ad loads at once, and a shown ad is closed by its viewer at once.
using System;

namespace GoogleMobileAds.Api {
	public class AdRequest { public class Builder { public AdRequest Build() => new AdRequest(); } }
	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }
	public class InterstitialAd {
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; AdLoaded?.Invoke(this, EventArgs.Empty); }
		public bool IsLoaded() => loaded;
		public void Show() {
			if (!loaded) return;
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() => loaded = false;
	}
}
