/*
 * Static helpers shared by the scenes: integer values saved in PlayerPrefs under the three keys,
 * short sounds loaded from Resources by clip name and played at the main camera, the store page, a
 * return to StartScene, and ads. Rewarded hints go from PlayReward to the RewardAds object, and
 * back through RewardSuccess into GameController.Inst with BONUS_HINTS, or into RewardFail, which
 * only logs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Common {
	// Keys of the saved values.
	public const string GAME_BEGAN = "GAME_BEGAN";
	public const string CURR_HINTS = "CURR_HINTS";
	public const string CURR_LEVEL = "CURR_LEVEL";

	// The number of lines in levels.txt.
	public const int MAX_LEVEL = 5;
	// Wheel letters sort above the grid cells and the line.
	public const int LETTER_ZORDER = 10;
	public const int BONUS_HINTS = 3;

	/// <summary>
	/// A key that was never set reads as 0.
	/// </summary>
	public static int GetIntVal(string key){
		return PlayerPrefs.GetInt (key, 0);
	}

	public static void SetIntVal(string key, int val){
		PlayerPrefs.SetInt (key, val);
	}

	public static void ClickSound(){
		PlaySound ("click");
	}

	public static void TouchSound(){
		PlaySound ("touch");
	}

	public static void FoundSound(){
		PlaySound ("found");
	}

	static void PlaySound(string clipName){
		AudioSource.PlayClipAtPoint (Resources.Load<AudioClip> (clipName), Camera.main.transform.position);
	}

	public static void Rate(){
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}

	public static void Home(){
		SceneManager.LoadScene ("StartScene");
	}

	/// <summary>
	/// Creates at most one RewardAds object: a second call finds the existing instance and does
	/// nothing.
	/// </summary>
	public static void CreateAds(){
		if (RewardAds.instance == null) {
			new GameObject ("RewardAds").AddComponent<RewardAds> ();
		}
	}

	public static void ShowAds(){
		// When the video placement is not ready, nothing is shown and no callback follows.
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video", new ShowOptions ());
		}
	}

	public static void PlayReward(){
		RewardAds.instance.CallRewarded ();
	}

	public static void RewardSuccess(){
		GameController.Inst.RewardSuccess (BONUS_HINTS);
	}

	public static void RewardFail(){
		Debug.Log ("No hints given.");
	}
}
