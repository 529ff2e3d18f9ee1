/*
 * Runs a menu scene in three stages: a loading stage, then the menu, then two pages of levels
 * (firstlvl8 and secondlvl16). While loadingrot is true, Update keeps hiding the menu and starting
 * nextmovment. The first nextmovment to finish switches from camer1 to camera2 and starts
 * menumovment, which shows the menu once. After that, button handlers switch panels and cameras,
 * then start short delayed coroutines that show the next set of objects. gameescape is false while
 * a level page or the settings panel is open, and true again back on the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour {

	/// <summary>
	/// These are scene references set in the inspector; every handler uses them without null
	/// checks, so an unassigned one throws when that handler runs.
	/// </summary>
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
	/// <summary>
	/// Starts true so the loading stage runs at launch; nextmovment is the only place that sets it
	/// false.
	/// </summary>
	public bool loadingrot=true;
	bool soundis=true;
	private Transform target;
	public float smoothTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	void Start () {
		thishurdal = true;
		gameescape = true;
		// PlayerPrefs.GetInt returns 0 for a missing key, so on first run the stored level becomes
		// 1 and one level is unlocked.
		if (PlayerPrefs.GetInt ("Level") == 0) {
			PlayerPrefs.SetInt ("Level", 1);
		}
		// For example, with a stored Level of 3 this hides locksimg[0] to locksimg[2]; locksimg
		// needs at least that many entries or indexing throws.
		for (int i = 0; i < PlayerPrefs.GetInt ("Level"); i++) {
			LevelSelectionObject.GetComponent<levelSelectionis> ().locksimg [i].SetActive (false);
		}
		camer1.SetActive (true);
		btnsteering.GetComponent<Image> ().color = Color.blue;
		camera2.SetActive (false);
	}
	// Update is called once per frame
	void Update ()
	{
		// Each frame with loadingrot true starts a new nextmovment, so several overlap during the
		// 3.5 s; the first to finish clears loadingrot and the rest stop there.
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
	{ 
	}
	
	public void OnNoClicked()
	{ 
		exitdialog.SetActive (false);

		// Sets time back to normal speed and resumes audio, which a pause would have stopped.
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	IEnumerator nextmovment(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		// The later overlapping copies exit here, so the camera swap and menumovment happen only
		// once.
		if (!loadingrot) yield break;
		loadinitems.SetActive (false);
		camer1.SetActive (false);
		camera2.SetActive (true);
		loadingrot = false;
		StartCoroutine ("menumovment", 0.005f);
	}
	/// <summary>
	/// soundis lives only in this instance and nothing is saved, so the sound state resets to on
	/// when the scene reloads.
	/// </summary>
	public void ToggleSound()
	{
		if (soundis)
		{
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundclose;
			AudioListener.pause = true;
			soundis = false;
		}
		else
		{
			soundbtnis.GetComponent<Button> ().image.overrideSprite = soundopn;
			
			AudioListener.pause = false;
			soundis = true;
		}
	}
	/// <summary>
	/// Hides the menu and turns off the play button so repeated taps do nothing, then switches to
	/// level1camera. btnlvl8th shows the first level page after a 0.0001 s wait.
	/// </summary>
	public void btnplay()
	{
		loadinitems.SetActive (false);
		camera2.SetActive (false);
		playbnis1.GetComponent<Button> ().interactable = false;
		previoulvlare.SetActive (false);
		secondlvl16.SetActive(false);
		level1camera.SetActive(true);

		menuitems.SetActive(false);
		// Scale 0 and x = 700 keep the menu invisible and off to the side; menu1movment1is and
		// menumovment bring it back to scale 1 at x = 0.
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(700, -0.00001525879f, 0);
		playbnis1.transform.localScale = Vector3.zero;
		StartCoroutine("btnlvl8th", 0.0001f);
	}
	public void mainone1212()
	{
	}

	/// <summary>
	/// Switches from the first page to the second: hides the first page and its buttons, swaps
	/// level1camera for level16camera, and btnlvl16th shows the second page and the previous button
	/// after 0.005 s.
	/// </summary>
	public void nextbtnis()
	{
		backbtnis.SetActive(false);
		nextlvlsare.SetActive(false);
		level16camera.SetActive(true);
		level1camera.SetActive(false);
		firstlvl8.SetActive(false);
		StartCoroutine("btnlvl16th", 0.005f);

	}
	public void previousbtnis()
	{
		previoulvlare.SetActive(false);
		gameescape = false;
		camera2.SetActive(false);
		menuitems.SetActive(false);
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(700, -0.00001525879f, 0);
		secondlvl16.SetActive(false);
		level1camera.SetActive(true);
		// Uses btnlvl8th1, which leaves gameescape as it is; this method has already set it to
		// false.
		StartCoroutine("btnlvl8th1", 0.0001f);
	}
	/// <summary>
	/// Shows the loading items again for 1.5 s. menu1movment1is then hides them and puts the menu
	/// back.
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
		loadinitems.SetActive (true);
		StartCoroutine("menu1movment1is", 1.5f);

	}
	/// <summary>
	/// Puts the menu back at full size at x = 0, turns the play button back on at scale 0.7, and
	/// hides the loading items.
	/// </summary>
	private IEnumerator menu1movment1is(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		menuitems.SetActive (true);
		menuitems.transform.localScale = new Vector3(1, 1, 1);
		loadinitems.SetActive (false);
		playbnis1.GetComponent<Button> ().interactable = true;
		menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);
		playbnis1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);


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
		// The menu is active at full size but at x = 789; it moves to x = 0 only when
		// menu1movment1is runs 3.5 s later.
		menuitems.transform.localPosition = new Vector3(789, -0.00001525879f, 0);

		playbnis1.GetComponent<Button> ().interactable = true;
		playbnis1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		StartCoroutine("menu1movment1is", 3.5f);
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
		// sets scale 1 after 1 s.
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);

		playbnis1.GetComponent<Button> ().interactable = true;
		playbnis1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		StartCoroutine("menu1movment1is", 1f);
	}
	private  IEnumerator btnclosemenu(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3(789, -0.00001525879f, 0);

	}
	private IEnumerator menumovment(float waitTime)
	{
		// Hides the loading items before the wait. thishurdal, set true in Start and cleared
		// below, makes the reveal happen only on the first run.
		loadinitems.SetActive (false);
		yield return new WaitForSeconds (waitTime);
		if (thishurdal) {
			menuitems.SetActive (true);
			playbnis1.GetComponent<Button> ().interactable = true;
			playbnis1.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
			menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);
			menuitems.transform.localScale = new Vector3 (1, 1, 1);
			thishurdal = false;
		}
	}
	public void btnrate()
	{
	}
	public void OnFacebookClicked()
	{
	}

}
