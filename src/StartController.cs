/*
 * Title screen: its play button plays the click sound and loads the game scene.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class StartController : MonoBehaviour {
	void Start(){
	}

	public void PlayOnClick(){
		Common.ClickSound ();
		SceneManager.LoadScene ("GameScene");
	}
}
