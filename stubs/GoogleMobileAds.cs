// Stand-in for the ad SDK GoogleMobileAds.Api (an ad service, not rebuilt): a blank banner that keeps
// whether it is shown and where, for the start's print and the tests. It asks no server.
namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView {
		/// <summary>The banner on the screen, or null.</summary>
		public static BannerView shown;
		public readonly AdPosition position;
		bool destroyed;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

		public void LoadAd(AdRequest request) { }
		public void Show() { if (!destroyed) shown = this; }
		public void Hide() { if (shown == this) shown = null; }
		public void Destroy() { Hide(); destroyed = true; }
	}
}
