/*
 * Stores the sound setting in the "sound" PlayerPrefs key: ToggleSound writes only 1 (muted) or 2
 * (on), and Update applies the stored value every frame, so the setting carries across scenes.
 * Start sends state 1 to Constant.GetInstance.changeState. After the loading stage, menumovment
 * sends state 0, so the two calls happen in that order during a normal launch. Play loads the
 * "level selection" scene. The next, previous, back and settings buttons rearrange objects in this
 * scene, using short delayed coroutines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Main-menu controller: plays a timed loading sequence, swaps cameras, pages between two level
/// groups and owns the sound toggle and exit dialog. Start publishes itself as Instance.
/// </summary>
public class levelsel : MonoBehaviour {
    public GameObject playbnis1, settingbtn1, btntouch, btnsteering, rateusbtn1, mainmenutext, loadingtxt, nextlvlsare;
	public bool gameescape;
	public GameObject settingpanalactive, backbtnis;
	public bool thishurdal;
	public GameObject exitdialog;
	public GameObject soundbtnis;
	public Sprite soundopn;
	public Sprite soundclose;
	public GameObject previoulvlare, rotate1, rotate2, loadinitems;
	Vector3 postn1;
	public GameObject camer1,camera2,firstlvl8,secondlvl16,level16camera,level1camera;
	public GameObject LevelSelectionObject,menuitems;
	public bool loadingrot=true;
	bool showAd = true;
	/// <summary>
	/// An in-memory flag that ToggleSound flips; it starts true and is never read back from the
	/// "sound" key.
	/// </summary>
	public bool soundis=true;
	private Transform target;
	public float smoothTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	/// <summary>
	/// Set in Start, so it is null for anything that reads it before this object's first frame; the
	/// Start of a later levelsel replaces it.
	/// </summary>
	public static levelsel Instance;
	void Start () {
		Instance = this;
		thishurdal = true;
		gameescape = true;
		// GetInt returns 0 for a missing key, so on first run the stored level starts at 1.
		if (PlayerPrefs.GetInt ("Level") == 0) {
			PlayerPrefs.SetInt ("Level", 1);
		}
		// locksimg needs at least as many entries as the stored Level, or indexing throws.
		for (int i = 0; i < PlayerPrefs.GetInt ("Level"); i++) {
			LevelSelectionObject.GetComponent<levelSelectionis> ().locksimg [i].SetActive (false);
		}
		camer1.SetActive (true);
		btnsteering.GetComponent<Image> ().color = Color.blue;
		camera2.SetActive (false);
		Constant.GetInstance.changeState (1);
	}
	// Update is called once per frame
	void Update ()
	{ 
		// For example, a press while soundis is true writes 1, and on the next frame this branch
		// shows the soundclose sprite and pauses audio. A value of 0 (never toggled) matches
		// neither branch and leaves audio unchanged.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundclose;
			AudioListener.pause = true;
		}
		if (PlayerPrefs.GetInt ("sound") == 2) {
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundopn;
			AudioListener.pause = false;
		}
		
		// While loadingrot stays true, every frame starts another nextmovment coroutine, so many
		// run during the 3.5 s wait; the first to finish clears loadingrot and the rest stop there.
		if (loadingrot) {
			loadinitems.SetActive (true);
			menuitems.SetActive (false);
			secondlvl16.SetActive (false);
			firstlvl8.SetActive (false);
			postn1 = camer1.transform.position;
			StartCoroutine ("nextmovment", 3.5f);
		}
	}
	public void OnYesClicked()
	{ Constant.GetInstance.exit();
	}
	public void OnNoClicked()
	{ 
		exitdialog.SetActive (false);
		menuitems.SetActive (true);
		gameescape = true;
		Time.timeScale = 1;
		// If the stored sound value is 1, Update pauses audio again on the next frame.
		AudioListener.pause = false;
	}
	IEnumerator nextmovment(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		// The later overlapping copies exit here, so the camera swap, rateusbtn1 and menumovment
		// each happen only once.
		if (!loadingrot) yield break;
		loadinitems.SetActive (false);
		rateusbtn1.SetActive (true);
		camer1.SetActive (false);
		camera2.SetActive (true);
		loadingrot = false;
		StartCoroutine ("menumovment", 0.001f);
	}
	public void ToggleSound()
	{
		if (soundis)
		{
			soundis = false;
			PlayerPrefs.SetInt ("sound", 1);
		}
		else
		{
			soundis = true;
			PlayerPrefs.SetInt ("sound", 2);
		}
	}
	/// <summary>
	/// Turns off the play button and hides these objects, then loads the "level selection" scene,
	/// which replaces this scene in Unity's default single load mode.
	/// </summary>
	public void btnplay()
	{
		loadinitems.SetActive (false);
		playbnis1.GetComponent<Button> ().interactable = false;
		previoulvlare.SetActive (false);
		secondlvl16.SetActive(false);
	
		SceneManager.LoadScene ("level selection");
		Debug.Log("insert 选择关卡");
	}
	public void mainone1212()
	{
	}

	/// <summary>
	/// Switches from level1camera to level16camera and hides the first page. btnlvl16th shows the
	/// second page and the previous button after 0.01 s.
	/// </summary>
	public void nextbtnis()
	{
		backbtnis.SetActive(false);
		nextlvlsare.SetActive(false);
		level16camera.SetActive(true);
		level1camera.SetActive(false);
		firstlvl8.SetActive(false);
		StartCoroutine("btnlvl16th", 0.01f);

	}
	public void previousbtnis()
	{
		// Goes back from the second page: hides the menu with scale 0 at x = 700, switches to
		// level1camera, and btnlvl8th1 shows the first page after 0.01 s.
		previoulvlare.SetActive(false);
		gameescape = false;
		camera2.SetActive(false);
		menuitems.SetActive(false);
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(700, -0.00001525879f, 0);
		secondlvl16.SetActive(false);
		level1camera.SetActive(true);
		StartCoroutine("btnlvl8th1", 0.01f);
	}
	/// <summary>
	/// Hides both pages and the menu and turns camera2 back on. menu1movment1is brings the menu
	/// back after 1.5 s.
	/// </summary>
	public void backbtnmainmenu()
	{
		gameescape = true;
		previoulvlare.SetActive(false);
		nextlvlsare.SetActive(false);
		backbtnis.SetActive(false);
		camera2.SetActive(true);
		firstlvl8.SetActive(false);
		secondlvl16.SetActive(false);
		menuitems.SetActive(false);
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(700, -0.00001525879f, 0);
		StartCoroutine("menu1movment1is", 1.5f);

	}
	/// <summary>
	/// Shows the menu at full size at x = 0 and turns the play button back on at scale 1.
	/// </summary>
	private IEnumerator menu1movment1is(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		menuitems.SetActive (true);
		menuitems.transform.localScale = new Vector3(1, 1, 1);
		playbnis1.GetComponent<Button> ().interactable = true;
		menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);
		playbnis1.transform.localScale = new Vector3(1, 1, 1);


	}
	private IEnumerator btnlvl8th(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		gameescape = false;
		nextlvlsare.SetActive(true);
		firstlvl8.SetActive(true);
		backbtnis.SetActive(true);
	}
	private IEnumerator btnlvl8th1(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		nextlvlsare.SetActive(true);
		firstlvl8.SetActive(true);
		backbtnis.SetActive(true);


	}
	private IEnumerator btnlvl16th(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		secondlvl16.SetActive(true);
		previoulvlare.SetActive(true);
	}
	public void settingactive() {
		gameescape = false;
		settingpanalactive.SetActive(true);
	}
	public void backsettingbtn()
	{
		settingpanalactive.SetActive(false);

		previoulvlare.SetActive(false);
		nextlvlsare.SetActive(false);
		backbtnis.SetActive(false);
		camera2.SetActive(true);
		firstlvl8.SetActive(false);
		secondlvl16.SetActive(false);

		menuitems.SetActive(true);
		menuitems.transform.localScale = new Vector3(1, 1, 1);
		// The menu is active at full size but at x = 789; 0.15 s later menu1movment1is moves it to
		// x = 0.
		menuitems.transform.localPosition = new Vector3(789, -0.00001525879f, 0);

		playbnis1.GetComponent<Button> ().interactable = true;
		playbnis1.transform.localScale = new Vector3(1, 1, 1);
		StartCoroutine("menu1movment1is", 0.15f);
	}

	public void back1settingbtn1()
	{
		settingpanalactive.SetActive(false);

		previoulvlare.SetActive(false);
		nextlvlsare.SetActive(false);
		backbtnis.SetActive(false);
		camera2.SetActive(true);
		firstlvl8.SetActive(false);
		secondlvl16.SetActive(false);

		menuitems.SetActive(true);
		// The menu is active at x = 0 but scale 0, so it stays invisible until menu1movment1is
		// sets scale 1 after 0.01 s.
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);

		playbnis1.GetComponent<Button> ().interactable = true;
		playbnis1.transform.localScale = new Vector3(1, 1, 1);
		StartCoroutine("menu1movment1is", 0.01f);
	}
	private  IEnumerator btnclosemenu(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3(789, -0.00001525879f, 0);

	}
	/// <summary>
	/// thishurdal makes the first menu reveal happen once, and showAd makes the state change to 0
	/// happen once.
	/// </summary>
	private IEnumerator menumovment(float waitTime)
	{
		// The loading items are hidden before the wait, so they are already gone during the 0.001
		// s delay.
		loadinitems.SetActive (false);
		yield return new WaitForSeconds (waitTime);
		if (thishurdal) {
			menuitems.SetActive (true);
			playbnis1.GetComponent<Button> ().interactable = true;
			playbnis1.transform.localScale = new Vector3 (1, 1, 1);
			menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);
			menuitems.transform.localScale = new Vector3 (1, 1, 1);
			thishurdal = false;
		}
		if (showAd) {
			showAd = false;
			Constant.GetInstance.changeState (0);
		}
	}
	public void btnrate()
	{
	}
	public void moregame()
	{
	}

}
