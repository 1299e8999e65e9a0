/*
 * Wraps Unity Ads rewarded video. One persistent instance sets up the SDK at Start with the
 * Android game id. CallRewarded shows the "rewardedVideo" placement when ready and passes the
 * outcome to Common.RewardSuccess or Common.RewardFail.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class RewardAds : MonoBehaviour
{
	private bool testMode = false;
	private string rewardGameId;

	public static RewardAds instance;
	private string androidRewardGameId = "YOUR_ANDROID_GAME_ID";
	private string iOSRewardGameId = string.Empty;

	/// <summary>
	/// Keeps the first instance across scene loads and destroys any later duplicate.
	/// </summary>
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}
	}

	void Start()
	{
		rewardGameId = androidRewardGameId;
		InitUnityRewardAds();
	}

	/// <summary>
	/// Returns early on an empty id, an unsupported platform or an SDK that is already initialized.
	/// </summary>
	private void InitUnityRewardAds()
	{
		// Check for valid Game ID
		if (string.IsNullOrEmpty(rewardGameId))
		{
			Debug.LogError("Failed to initialize Unity Reward Ads. Game ID is null or empty.");
			return;
		}

		// Check if platform is supported
		if (!Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Reward Ads. Platform not supported.");
			return;
		}

		// Check if already initialized
		if (Advertisement.isInitialized)
		{
			Debug.Log("Unity Reward Ads is already initialized.");
			return;
		}

		// Initialize with game ID and test mode
		Debug.Log($"Initialize Unity Reward Ads using Game ID {rewardGameId} with Test Mode {(testMode ? "enabled" : "disabled")}.");
		Advertisement.Initialize(rewardGameId, testMode);
	}

	public void CallRewarded()
	{
		string myPlacementId = "rewardedVideo";

		var showOptions = new ShowOptions
		{
			resultCallback = HandleShowResult
		};

		// When the placement is not ready nothing is shown and no callback runs, so neither Common
		// reward method is called.
		if (Advertisement.IsReady(myPlacementId))
		{
			Advertisement.Show(myPlacementId, showOptions);
		}
		else
		{
			Debug.Log("Unity Ads not ready !");
		}
	}

	/// <summary>
	/// Only a finished video rewards; skipped and failed both go to RewardFail.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log("Video completed. User rewarded.");
				Common.RewardSuccess();
				break;

			case ShowResult.Skipped:
				Debug.LogWarning("Video was skipped.");
				Common.RewardFail();
				break;

			case ShowResult.Failed:
				Debug.LogError("Video failed to show.");
				Common.RewardFail();
				break;
		}
	}
}
