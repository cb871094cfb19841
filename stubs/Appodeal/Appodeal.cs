// Plain stand-in of the Appodeal ad service: after initialize a rewarded video is loaded; show plays it
// and, on a later frame, tells the listener it was shown, finished and closed.
using UnityEngine;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
	public interface IRewardedVideoAdListener
	{
		void onRewardedVideoLoaded();
		void onRewardedVideoFailedToLoad();
		void onRewardedVideoShown();
		void onRewardedVideoFinished(int amount, string name);
		void onRewardedVideoClosed();
	}
}

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public const int REWARDED_VIDEO = 128;
		static int loaded;
		static IRewardedVideoAdListener listener;

		public static void disableLocationPermissionCheck() { }

		public static void initialize(string appKey, int adTypes)
		{
			loaded = adTypes & REWARDED_VIDEO;
			listener?.onRewardedVideoLoaded();
		}

		public static void setRewardedVideoCallbacks(IRewardedVideoAdListener rewardedVideoListener) { listener = rewardedVideoListener; }

		public static bool isLoaded(int adType) { return (loaded & adType) != 0; }

		public static bool show(int adType)
		{
			if (!isLoaded(adType)) return false;
			IRewardedVideoAdListener watcher = listener;
			Host.Later(() =>
			{
				watcher?.onRewardedVideoShown();
				watcher?.onRewardedVideoFinished(1, "reward");
				watcher?.onRewardedVideoClosed();
			});
			return true;
		}
	}
}
