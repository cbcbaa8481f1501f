// Stand-in for the game's ad services, not an ad network: it prints what would show. No rewarded
// video ever loads, so none is shown and no reward is given; only a test's own code sets isLoaded.
using System;

public class AdsManager {
	public static AdsManager instance = new AdsManager ();

	public void ShowAd () {
		Console.WriteLine ("ad: interstitial");
	}

	public void ShowBanner () {
		Console.WriteLine ("ad: banner");
	}
}

public class RewardedVideoAdTest {
	public static RewardedVideoAdTest instance = new RewardedVideoAdTest ();
	public bool isLoaded;

	public void LoadRewardedVideo () {
	}

	public void ShowRewardedVideo () {
		Console.WriteLine ("ad: rewarded video");
	}
}
