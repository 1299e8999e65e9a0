/*
 * Runs one level of a word puzzle. Start reads the level's comma-separated words from one line of
 * a text asset and sorts them by length. It lays out an empty row of tiles per word near the top
 * of the screen and scatters the longest word's letters on a ring in the lower quarter. Update
 * turns a press, drag and release into a string of crossed letters, drawing a line through them,
 * and CheckResult matches it against words not yet found. A found word closes touch until
 * CheckFinish reopens it, or, once every word is found, GameSuccess advances the level saved
 * through Common.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using TMPro;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Set by the first controller to wake; any later one that finds it set to another instance
	/// destroys its own GameObject.
	/// </summary>
	public static GameController Inst;

	[Header("Interface")]
	public Text textGameLevel;
	public Text textFill;
	public GameObject myCanvas;
	public GameObject canvasGuide;
	public GameObject fillBgGO;
	public Text txtNumHint;
	public Text txtComplete;

	[Header("GameSuccess")]
	public GameObject canvasGS;
	public Text textCheer;
	public Text textLevelGS;

	[Header("Prefab")]
	public GameObject letterPrefab;
	public GameObject letterFocusPrefab;
	public GameObject letterShowPrefab;
	public GameObject letterBgPrefab;
	public GameObject circleEmptyPrefab;
	public TextAsset texAsset;

	/// <summary>
	/// Gates all input in Update; cleared while a found word is shown, during a shuffle and after
	/// the level ends.
	/// </summary>
	bool touchAllowed = true;
	bool gameEnded = false;
	bool isMouseMoving = false;
	string[] alphabet = new string[]{ "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
	string[] cheerStrs = new string[]{
		"Outstanding",
		"Genius",
		"Brilliant",
		"Excellent",
		"Top notch",
		"Supreme",
		"Extraordinary",
		"Good",
		"Great",
		"Super",
		"Cool",
		"Splendid",
		"Tremendous",
		"Fantastic",
		"Magnificent",
		"Marvelous",
		"Fabulous",
		"Wonderful",
		"Superb"
	};

	string modelStr = string.Empty;
	/// <summary>
	/// Level words, shortest first; keyFound and showLetterLst use the same indexes, so index i in
	/// each refers to the same word.
	/// </summary>
	List<string> keyLst = new List<string>();
	List<bool> keyFound = new List<bool>();
	string keyStr = string.Empty;
	/// <summary>
	/// letters holds the ring tiles, one per character of the scrambled longest word; each tile's
	/// name is its letter, which is what gets appended to resultStr.
	/// </summary>
	GameObject[] letters, letterShows;
	List<List<GameObject>> showLetterLst = new List<List<GameObject>>();
	/// <summary>
	/// Marks ring tiles already used in the current drag, so each tile adds its letter at most once
	/// per attempt.
	/// </summary>
	bool[] touchArr;

	string resultStr = string.Empty;

	float gDesignWidth = 1f;
	float gLetterWidth = 1f;

	int max_letter = 3;

	float item_scale = 1f;

	int countMove = 0;

	/// <summary>
	/// Indexes of tiles picked in the current drag, in order; they become the line's vertices
	/// through gPosArr.
	/// </summary>
	List<int> touchIndexLst = new List<int>();
	/// <summary>
	/// World positions of the ring slots; SwapLetterBack shuffles it and moves tile i to slot i, so
	/// gPosArr[i] stays tile i's position for line drawing.
	/// </summary>
	Vector2[] gPosArr;
	LineRenderer lineRenderer;
	Color originalStartColor;
	Color originalEndColor;

	/// <summary>
	/// Ring diameter as a fraction of screen height; slots sit at half of it from the centre.
	/// </summary>
	float D = .3f;
	Vector2 centerPos;
	Vector2 currMousepos = new Vector2();

	void Awake(){
		// Half the screen height over 100 as orthographic size makes one world unit span 100
		// screen pixels.
		Camera.main.orthographicSize = Screen.height / 100f / 2f;
		Application.targetFrameRate = 60;

		if (Inst == null) {
			Inst = this;
		} else if (Inst != this) {
			Destroy (gameObject);
		}
	}

	void Start () {
		// First launch only: set the flag, grant 5 hints, and show the guide instead of the game
		// canvas until GuideOnClick swaps them.
		if (Common.GetIntVal (Common.GAME_BEGAN) == 0) {
			Common.SetIntVal (Common.GAME_BEGAN, 1);
			Common.SetIntVal (Common.CURR_HINTS, 5);
			myCanvas.SetActive (false);
			canvasGuide.gameObject.SetActive (true);
		}

		int currLevel = Common.GetIntVal (Common.CURR_LEVEL);
		// Once the saved level reaches MAX_LEVEL, play wraps to level 0.
		if (currLevel >= Common.MAX_LEVEL) {
			currLevel = 0;
			Common.SetIntVal (Common.CURR_LEVEL, currLevel);
		}
		UpdateText (txtComplete, "Level " + (currLevel+1).ToString( ));
					
		// Level n reads line n of the asset, so level 0 uses the first line.
		string fullModelStr = ReadAllLines (texAsset, currLevel);
		string[] keyArr = fullModelStr.Split (',');

		for (int i = 0; i < keyArr.Length; i++) {
			keyLst.Add (keyArr [i]);
		}
		LstSortAsc (keyLst);
		for (int i = 0; i < keyLst.Count; i++) {
			keyFound.Add (false);
		}

		int hints = Common.GetIntVal (Common.CURR_HINTS);
		UpdateText (txtNumHint, hints.ToString());
					
		InitShowLetters (keyLst);

		string lengthestStr = GetLengthestStr (keyLst); //longest word
		lengthestStr = MessAStr (lengthestStr);
		max_letter = lengthestStr.Length;
		gPosArr = GetPos (max_letter);
		InstEmpyCircle (centerPos, D * Screen.height);

		// Ring tile width: with 7 or more letters, the screen width capped at half the height is
		// split into letters+1; on 1080x1920 with 8 letters that is 960/9, about 106.7 px.
		// Otherwise it is width/8, e.g. 135 px.
		if (max_letter >= 7) {
			float w = Screen.width;
			if (w > Screen.height / 2f) {
				w = Screen.height / 2f;
			}
			gDesignWidth = w / (max_letter + 1);
		} else {
			gDesignWidth = Screen.width / 8f;
		}

		item_scale = gDesignWidth / letterPrefab.GetComponent<SpriteRenderer> ().sprite.rect.width;

		touchArr = new bool[max_letter];
		letters = new GameObject[max_letter];

		for (int i = 0; i < max_letter; i++) {
			letters [i] = InstGO (letterPrefab, gPosArr [i], gDesignWidth, lengthestStr [i].ToString(), Common.LETTER_ZORDER);
		}
		// Line width is 0.2 at a 750 px wide screen and scales with width, e.g. 0.288 at 1080 px.
		float lineWidth = 0.2f * (Screen.width / 750f);
		lineRenderer = gameObject.GetComponent<LineRenderer> ();
		lineRenderer.sortingOrder = 0;
		lineRenderer.startWidth = lineWidth;
		lineRenderer.endWidth = lineWidth;
		// Kept so ResetLineRenderer can restore the colours after the green or red flash.
		originalStartColor = lineRenderer.startColor;
		originalEndColor = lineRenderer.endColor;

		Common.CreateAds ();
	}

	/// <summary>
	/// Selection sort by length, shortest first. It swaps, so it is not stable: ["ab","cd","e"]
	/// becomes ["e","cd","ab"], reversing the two equal-length words.
	/// </summary>
	void LstSortAsc(List<string> lst){
		for (int i = 0; i < lst.Count - 1; i++) {
			int low = i;
			for (int j = i + 1; j < lst.Count; j++) {
				if (lst [low].Length > lst [j].Length) {
					low = j;
				}
			}
			if (low != i) {
				string tempStr = lst [low];
				lst [low] = lst [i];
				lst [i] = tempStr;
			}
		}
	}

	/// <summary>
	/// Picks one tile width for all answer rows so the longest word plus two tiles fits the width,
	/// capped at half the height. It starts at 80 px per 750 px (70 with six or more words), drops
	/// by 8 twice, then fits exactly. Example: 750 px width, longest word 9, five words gives
	/// 80*11=880 and 72*11=792, both too wide, then 64*11=704, so 64.
	/// </summary>
	void InitShowLetters(List<string> _keyLst){
		int maxLength = GetMaxLength (_keyLst);
		float sWidth = Screen.width;
		if (sWidth > Screen.height / 2f) {
			sWidth = Screen.height / 2f;
		}

		float zoomRatio = sWidth / 750f;
		float DE = 80f;
		if (_keyLst.Count >= 6) {
			DE = DE - 10f;
		}
		float DEW = DE * zoomRatio;
		if (DEW * (maxLength + 2) > sWidth) {
			DEW = (DE - 8f) * zoomRatio;
		}
		if (DEW * (maxLength + 2) > sWidth) {
			DEW = (DE - 16f) * zoomRatio;
		}
		if (DEW * (maxLength + 2) > sWidth) {
			DEW = sWidth / (maxLength + 2);
		}
		gLetterWidth = DEW;
		// One row per word in sorted order, so row i belongs to keyLst[i].
		for (int i = 0; i < _keyLst.Count; i++) {
			GameObject[] gos = ShowLetters (_keyLst [i].Length, DEW, i);
			List<GameObject> lst = new List<GameObject> ();
			for (int j = 0; j < gos.Length; j++) {
				lst.Add (gos [j]);
			}
			showLetterLst.Add (lst);
		}
	}

	/// <summary>
	/// Swaps count*0.8 random pairs, truncated (5 letters give 4 swaps); a pair can hit the same
	/// index, so the result may equal the input.
	/// </summary>
	string MessAStr(string str){
		List<string> tmpLst = new List<string> ();
		for (int i = 0; i < str.Length; i++) {
			tmpLst.Add (str [i].ToString ());
		}
		for (int i = 0; i < (int)(tmpLst.Count * .8f); i++) {
			int high = RndInt (0, tmpLst.Count);
			int low = RndInt (0, tmpLst.Count);
			string temp = tmpLst [high];
			tmpLst [high] = tmpLst [low];
			tmpLst [low] = temp;
		}
		string messedStr = string.Empty;
		for (int i = 0; i < tmpLst.Count; i++) {
			messedStr = messedStr + tmpLst [i];
		}
		return messedStr;
	}

	/// <summary>
	/// Reads index 0 first, so the list must not be empty.
	/// </summary>
	int GetMaxLength(List<string> _keyLst){
		int l = _keyLst [0].Length;
		for (int i = 1; i < _keyLst.Count; i++) {
			if (l < _keyLst [i].Length) {
				l = _keyLst [i].Length;
			}
		}
		return l;
	}

	/// <summary>
	/// On equal lengths the earliest word is kept.
	/// </summary>
	string GetLengthestStr(List<string> _keyLst){
		string s = _keyLst [0];
		int l = _keyLst [0].Length;
		for (int i = 1; i < _keyLst.Count; i++) {
			if (l < _keyLst [i].Length) {
				l = _keyLst [i].Length;
				s = _keyLst [i];
			}
		}
		return s;
	}

	/// <summary>
	/// Linear search for an entry with matching i and j; returns its position or -1.
	/// </summary>
	int PosInLst(int i, int j, List<INDEX> lst){
		int result = -1;
		for (int k = 0; k < lst.Count; k++) {
			if (i == lst [k].i && j == lst [k].j) {
				result = k;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Removes from the neighbour list every entry that also appears in the searching list.
	/// RemoveAt shifts the next entry into the same slot, so index advances only when nothing was
	/// removed, and the loop runs the original count so each entry is checked once.
	/// </summary>
	void RevSameIndexFromNeighborLst(List<INDEX> _searchingLst, List<INDEX> _neighborLst){
		int count = _neighborLst.Count;
		int index = 0;
		for (int i = 0; i < count; i++) {
			bool removed = false;
			for (int j = 0; j < _searchingLst.Count; j++) {
				if (IsSameIndex (_searchingLst [j], _neighborLst [index])) {
					removed = true;
					_neighborLst.RemoveAt (index);
					break;
				}
			}
			if (!removed) {
				index++;
			}
		}
	}

	bool IsSameIndex(INDEX index0, INDEX index1){
		if (index0.i == index1.i && index0.j == index1.j) {
			return true;
		} 
		return false;
	}

	/// <summary>
	/// The int overload of Random.Range excludes end, so this returns start through end-1.
	/// </summary>
	int RndInt(int start, int end){
		return UnityEngine.Random.Range (start, end);
	}

	string RndLetter(){
		int index = UnityEngine.Random.Range (0, alphabet.Length);
		return alphabet [index];
	}

	/// <summary>
	/// A press starts a drag and tests that point at once. While held, hit tests run every second
	/// frame as countMove reaches 2 (the press frame already counts 1), but the line is redrawn
	/// every frame. Release evaluates the word.
	/// </summary>
	void Update () {
		if (touchAllowed && !gameEnded) {
			if (Input.GetMouseButtonDown (0)) {
				isMouseMoving = true;
				CheckMouseMoveOverLetters (Input.mousePosition);
				countMove = 0;
			} else if (Input.GetMouseButtonUp (0)) {
				isMouseMoving = false;
				countMove = 0;

				CheckResult ();
			}
			if (isMouseMoving) {
				countMove++;
				if(countMove == 2){
					CheckMouseMoveOverLetters (Input.mousePosition);
					countMove = 0;
				}
				currMousepos.x = Input.mousePosition.x;
				currMousepos.y = Input.mousePosition.y;
				DrawLineRenderer ();
			}
		}
	}

	/// <summary>
	/// Restores each ring tile's base sprite and clears the drag path and used flags.
	/// </summary>
	void ResetTouchArr(int numLetters){
		for (int i = 0; i < numLetters; i++) {
			touchArr [i] = false;
			letters [i].GetComponent<SpriteRenderer> ().sprite = letterPrefab.GetComponent<SpriteRenderer> ().sprite;
		}
		touchIndexLst.Clear ();
	}

	/// <summary>
	/// Matches only the first word not yet found, so dragging an already found word counts as a
	/// miss. A hit reveals that row; a miss clears the selection at once and flashes the line red.
	/// Either way the fill display is cleared.
	/// </summary>
	void CheckResult(){
		// if have result contained in keyArr
		Debug.Log (resultStr);
		bool isFound = false;
		int index = 0;
		for (int i = 0; i < keyLst.Count; i++) {
			if (!keyFound [i] && resultStr == keyLst [i]){
				keyFound [i] = true;
				Common.FoundSound ();
				index = i;
				isFound = true;
				break;
			}
		}
		float waitTime = 0.3f;
		if (isFound) {
			lineRenderer.startColor = new Color (0, 255, 0);
			lineRenderer.endColor = new Color (0, 255, 0);
			StartCoroutine (ResetLineRenderer (waitTime));
			// A found word's letters stay highlighted, and touch stays closed, until CheckFinish
			// clears them after the same delay as the line reset.
			touchAllowed = false;
			StartCoroutine (CheckFinish(waitTime));
			List<GameObject> lst = showLetterLst [index];
			string s = keyLst [index];
			for (int i = 0; i < s.Length; i++) {
				lst [i].GetComponentInChildren<TextMeshPro> ().text = s [i].ToString();
				lst [i].GetComponent<SpriteRenderer> ().sprite = letterShowPrefab.GetComponent<SpriteRenderer> ().sprite;
			}
		} else {
			ResetTouchArr (max_letter);
			lineRenderer.startColor = new Color (255, 0, 0);
			lineRenderer.endColor = new Color (255, 0, 0);
			StartCoroutine (ResetLineRenderer (waitTime));
		}
		resultStr = string.Empty;
		textFill.text = string.Empty;
		fillBgGO.SetActive (false);
	}

	void InstALetter(Vector2 pos, float _designWidth, string _letterStr, int zOrder){
		InstGO (letterShowPrefab, pos, _designWidth, _letterStr, zOrder);
	}

	/// <summary>
	/// After the delay, finishes the level if every word is found; otherwise it reopens touch and
	/// clears the highlighted tiles.
	/// </summary>
	IEnumerator CheckFinish(float waitTime){
		yield return new WaitForSeconds (waitTime);
		bool bFinished = true;
		for (int i = 0; i < keyFound.Count; i++) {
			if (!keyFound [i]) {
				bFinished = false;
				break;
			}
		}
		if (bFinished) {
			ResetTouchArr (max_letter);
			Debug.Log ("Finished");
			touchAllowed = false;
			gameEnded = true;
			StartCoroutine (GameSuccess (0.3f));
		} else {
			touchAllowed = true;
			ResetTouchArr (max_letter);
		}
	}

	void HideStuffs(){
		for (int i = 0; i < letterShows.Length; i++) {
			letterShows [i].SetActive (false);
		}
	}

	void ShowStuffs(){
		for (int i = 0; i < letterShows.Length; i++) {
			letterShows [i].SetActive (true);
		}
	}

	/// <summary>
	/// The saved level is raised before the result screen, so NextOnClick's scene reload starts the
	/// next level. The label shows the 1-based number of the level just finished: from saved 0 it
	/// saves 1 and shows "Level 1". The ad waits 0.1 or 0.2 s.
	/// </summary>
	IEnumerator GameSuccess(float waitTime){
		yield return new WaitForSeconds (waitTime);
		int nextLevel = Common.GetIntVal (Common.CURR_LEVEL) + 1;
		canvasGS.gameObject.SetActive (true);
		Common.SetIntVal (Common.CURR_LEVEL, nextLevel);
		int cheerId = RndInt (0, cheerStrs.Length);
		UpdateText (textCheer, cheerStrs [cheerId]);
		UpdateText (textLevelGS, "Level " + nextLevel.ToString());
		StartCoroutine (ShowAds (RndInt(1, 3) / 10f));
	}

	/// <summary>
	/// Scales the sprite so its pixel width maps to the given width; name is both the object name
	/// and the text shown, and the text draws one order above the sprite.
	/// </summary>
	GameObject InstGO(GameObject _go, Vector2 pos, float gDesignWidth, string name,int zOrder = 0){
		GameObject go = Instantiate (_go, pos, Quaternion.identity);
		go.GetComponent<SpriteRenderer> ().sortingOrder = zOrder;
		float item_scale = gDesignWidth / go.GetComponent<SpriteRenderer> ().sprite.rect.width;
		go.transform.localScale = new Vector2 (item_scale, item_scale);
		go.name = name;
		go.GetComponentInChildren<TextMeshPro> ().text = name;
		go.GetComponentInChildren<TextMeshPro> ().sortingOrder = zOrder + 1;
		return go;
	}

	/// <summary>
	/// Hit test is a screen-space square of side gDesignWidth centred on each unused tile; break
	/// limits each call to one new letter.
	/// </summary>
	void CheckMouseMoveOverLetters(Vector2 pos){
		for (int i = 0; i < max_letter; i++) {
			if (!touchArr [i]) {
				Vector2 v2 = Camera.main.WorldToScreenPoint (letters [i].transform.position);
				if (new Rect (v2.x - gDesignWidth / 2f, v2.y - gDesignWidth / 2f, gDesignWidth, gDesignWidth).Contains (pos)) {
					touchArr [i] = true;
					TouchSound ();
					touchIndexLst.Add (i);
					resultStr = resultStr + letters [i].name;
					letters [i].GetComponent<SpriteRenderer> ().sprite = letterFocusPrefab.GetComponent<SpriteRenderer> ().sprite;
					letters [i].GetComponent<SpriteRenderer> ().sortingOrder = Common.LETTER_ZORDER;
					fillBgGO.SetActive (true);
					UpdateText (textFill, resultStr);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Centres a row on the full screen width: bw is the left margin and x starts half a tile
	/// before it, so the first centre is bw + width/2. The first row sits 0.7 tile below the top,
	/// each later row 1.05 tiles lower. Tiles start with empty text, which HintOnClick uses to find
	/// the next unrevealed slot.
	/// </summary>
	GameObject[] ShowLetters(int length, float width, int row){
		GameObject[] gos = new GameObject[length];
		float bw = (Screen.width - length * width) / 2;
		float by = row * (width * 1.05f);
		float y = Screen.height - 0.7f * width;
		y = y - by;
		float x = bw - width / 2;
		for (int i = 0; i < length; i++) {
			x = x + width;
			Vector2 v2 = Camera.main.ScreenToWorldPoint (new Vector2 (x, y));
			gos [i] = InstGO (letterBgPrefab, v2, width, string.Empty, 0);
		}
		return gos;
	}

	/// <summary>
	/// Slot i sits at angle i*2π/n from the top, going clockwise since sin gives x and cos gives y,
	/// around a centre at half width and quarter height; 4 letters land at top, right, bottom and
	/// left.
	/// </summary>
	Vector2[] GetPos(int numLetters){
		Vector2[] pos = new Vector2[numLetters];
		float n = 2f / numLetters * 3.14f;
		float x = .5f * Screen.width;
		float y = .25f * Screen.height;
		centerPos = Camera.main.ScreenToWorldPoint (new Vector2 (x, y));
		float radius = .5f * (D * Screen.height);
		for (int i = 0; i < numLetters; i++) {
			float _x = Mathf.Sin (i * n) * radius + x;
			float _y = Mathf.Cos (i * n) * radius + y;
			pos [i] = Camera.main.ScreenToWorldPoint (new Vector2 (_x, _y));
		}
		return pos;
	}

	/// <summary>
	/// The circle sprite is scaled to diameter D * screen height, matching the ring whose slots lie
	/// at half that distance.
	/// </summary>
	void InstEmpyCircle(Vector2 _centerPos, float _D){
		GameObject circleEmptyGO = Instantiate (circleEmptyPrefab, _centerPos, Quaternion.identity);
		float item_scale = _D / circleEmptyGO.GetComponent<SpriteRenderer> ().sprite.rect.width;
		circleEmptyGO.transform.localScale = new Vector2 (item_scale, item_scale);
	}

	void TouchSound(){
		Common.TouchSound ();
	}

	/// <summary>
	/// Vertices are the picked slots in order, then the pointer as the last point; nothing is drawn
	/// until a first letter is picked.
	/// </summary>
	void DrawLineRenderer(){
		if (touchIndexLst.Count > 0) {
			int countIndex = touchIndexLst.Count + 1; // Count + (currMousepos)
			lineRenderer.positionCount = countIndex; // touchedCount points
			for (int i = 0; i < countIndex; i++) {
				if (i == countIndex - 1) {
					lineRenderer.SetPosition (i, Camera.main.ScreenToWorldPoint (currMousepos));
				} else {
					lineRenderer.SetPosition (i, gPosArr [touchIndexLst [i]]);
				}
			}
		}
	}

	IEnumerator ResetLineRenderer(float waitTime){
		yield return new WaitForSeconds (waitTime);
		lineRenderer.positionCount = 0;
		lineRenderer.startColor = originalStartColor;
		lineRenderer.endColor = originalEndColor;
	}

	void UpdateText(Text txt, string s){
		txt.text = s;
	}

	/// <summary>
	/// Splits on newlines and strips carriage returns so CRLF files leave no stray character on the
	/// last word of a line.
	/// </summary>
	string ReadAllLines(TextAsset textFile,int pos){
		string[] tmpListModel = textFile.text.Split ('\n');
		for (int i = 0; i < tmpListModel.Length; i++) {
			tmpListModel [i] = tmpListModel [i].Replace ("\n", string.Empty).Replace ("\r", string.Empty);
		}
		return tmpListModel [pos];
	}
		
	/// <summary>
	/// Reloading the scene makes Start read the saved level again.
	/// </summary>
	public void NextOnClick(){
		Common.ClickSound ();
		SceneManager.LoadScene ("GameScene");
	}

	public void RateOnClick(){
		Common.ClickSound ();
		Common.Rate ();
	}

	public void HomeOnClick(){
		Common.ClickSound ();
		Common.Home ();
	}

	public void MoreHintsOnClick(){
		Common.ClickSound ();
		MoreHints ();
	}

	public void HintPlusOnClick(){
		Common.ClickSound ();
		MoreHints ();
	}

	void MoreHints(){
		Common.PlayReward ();
	}

	public void MoreHintsInGame(){
		Common.ClickSound ();
		MoreHints ();
	}

	/// <summary>
	/// Spends one hint to reveal the next empty tile, left to right, in the first unfound word,
	/// which is the shortest unfound one after sorting. With no hints left only the click sound
	/// plays.
	/// </summary>
	public void HintOnClick(){
		Common.ClickSound ();
		int hints = Common.GetIntVal (Common.CURR_HINTS);
		if (hints > 0) {
			hints--;
			UpdateText (txtNumHint, hints.ToString());
			Common.SetIntVal (Common.CURR_HINTS, hints);
			// find unfound index
			int index = -1;
			for (int i = 0; i < keyFound.Count; i++) {
				if (!keyFound [i]) {
					index = i;
					break;
				}
			}
			if (index > -1) {
				List<GameObject> lst = showLetterLst [index];
				int cIndex = -1;
				for (int i = 0; i < lst.Count; i++) {
					if (lst [i].GetComponentInChildren<TMPro.TextMeshPro> ().text == string.Empty) {
						cIndex = i;
						break;
					}
				}
				if (cIndex > -1) {
					lst [cIndex].GetComponentInChildren<TMPro.TextMeshPro> ().text = keyLst [index] [cIndex].ToString ();
					// Tiles fill left to right, so filling the last tile means the whole row is
					// revealed and the word counts as found.
					if (cIndex == lst.Count - 1) { //completed
						keyFound [index] = true;
						ReplaceSprite(index);

						Common.FoundSound ();
						touchAllowed = false;
						StartCoroutine (CheckFinish (0.3f));
					}
				}
			}
		}
	}

	void ReplaceSprite(int index){
		List<GameObject> lst = showLetterLst [index];
		for (int i = 0; i < lst.Count; i++) {
			lst [i].GetComponent<SpriteRenderer> ().sprite = letterShowPrefab.GetComponent<SpriteRenderer> ().sprite;
		}
	}

	/// <summary>
	/// Adds the bonus to the saved hint count and refreshes the label.
	/// </summary>
	public void RewardSuccess(int bonusVal){
		int hints = Common.GetIntVal (Common.CURR_HINTS) + bonusVal;
		Common.SetIntVal (Common.CURR_HINTS, hints);
		UpdateText (txtNumHint, hints.ToString());
	}

	IEnumerator ShowAds(float waitTime){
		yield return new WaitForSeconds (waitTime);
		Common.ShowAds ();
	}

	public void GuideOnClick(){
		Common.ClickSound ();
		canvasGuide.SetActive (false);
		myCanvas.SetActive (true);
	}

	/// <summary>
	/// Tiles glide to the centre in 0.2 s. When the last tile's tween ends, SwapLetterBack shuffles
	/// the slots. j copies i so each callback sees its own index.
	/// </summary>
	public void SwapLetter(){
		Common.ClickSound ();
		touchAllowed = false;
		for (int i = 0; i < letters.Length; i++) {
			int j = i;
			letters [i].transform.DOMove (centerPos, .2f).OnComplete (
				delegate {
					if (j == letters.Length - 1) {
						StartCoroutine(SwapLetterBack(.1f));
					}
				});
		}

	}

	/// <summary>
	/// Swaps 0.75*n random slot pairs, truncated (6 slots give 4), then sends tile i to slot i;
	/// touch reopens when the last tile arrives.
	/// </summary>
	IEnumerator SwapLetterBack(float waitTime){
		yield return new WaitForSeconds (waitTime);
		for (int i = 0; i < (int)(gPosArr.Length * .75f); i++) {
			int high = RndInt (0, gPosArr.Length);
			int low = RndInt (0, gPosArr.Length);
			Vector2 temp = gPosArr [high];
			gPosArr [high] = gPosArr [low];
			gPosArr [low] = temp;
		}

		for (int i = 0; i < letters.Length; i++) {
			int j = i;
			letters [i].transform.DOMove (gPosArr [i], .2f).OnComplete (
				delegate {
					if (j == letters.Length - 1) {
						touchAllowed = true;
					}
				});
		}
	}
}
