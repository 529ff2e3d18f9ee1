/*
 * Shows level pages with no loading stage: Update is empty. Start marks unlocked levels by hiding
 * their lock images, shows the first page through levelshow, and sends state 0 to
 * Constant.GetInstance.changeState. The next and previous buttons switch between the two pages
 * after a 0.001 s delay. The back button loads the "Main_Menu" scene. The settings handlers put
 * the menu back through menu1movment1is, using the same scale and position changes as the other
 * menu controllers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class mainmenuscrpt : MonoBehaviour {

	public GameObject playbnis1, btntouch, btnsteering,  mainmenutext, loadingtxt, nextlvlsare;
	public bool gameescape;
	public GameObject settingpanalactive, backbtnis;
	public bool thishurdal;
	public GameObject exitdialog;
	public GameObject previoulvlare, rotate1, rotate2, loadinitems;
	Vector3 postn1;
	public GameObject camer1,camera2,firstlvl8,secondlvl16;
	public GameObject LevelSelectionObject,menuitems;
	public bool loadingrot=true;
	bool soundis=true;
	private Transform target;
	public float smoothTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	void Start () {
		thishurdal = true;
		gameescape = true;
		// A missing "Level" key reads as 0, so the stored level is set to 1 and one level is
		// unlocked.
		if (PlayerPrefs.GetInt ("Level") == 0) {
			PlayerPrefs.SetInt ("Level", 1);
		}
		// Hides locksimg[0] up to locksimg[Level-1]; locksimg needs at least Level entries.
		for (int i = 0; i < PlayerPrefs.GetInt ("Level"); i++) {
			LevelSelectionObject.GetComponent<levelSelectionis> ().locksimg [i].SetActive (false);
		}
		// The first group is shown after about 0.001 s through btnlvl8th1.
		levelshow ();
		// Runs in the same frame as levelshow, so it happens before the first page actually
		// appears.
		Constant.GetInstance.changeState (0);
	}
	// Update is called once per frame
	void Update ()
	{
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
		loadinitems.SetActive (false);
		camer1.SetActive (false);
		camera2.SetActive (true);
		loadingrot = false;
		StartCoroutine ("menumovment", 2.5f);
	}

	public void mainone1212()
	{
	}

	/// <summary>
	/// Hides the first page and its buttons; btnlvl16th shows the second page and the previous
	/// button after 0.001 s. No camera changes.
	/// </summary>
	public void nextbtnis()
	{
		backbtnis.SetActive(false);
		nextlvlsare.SetActive(false);
		firstlvl8.SetActive(false);
		StartCoroutine("btnlvl16th", 0.001f);

	}
	public void previousbtnis()
	{
		// Also hides camera2 and the menu, and sets gameescape to false before btnlvl8th1 shows
		// the first page again.
		previoulvlare.SetActive(false);
		gameescape = false;
		camera2.SetActive(false);
		menuitems.SetActive(false);
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		menuitems.transform.localPosition = new Vector3(700, -0.00001525879f, 0);
		secondlvl16.SetActive(false);
		Debug.Log("lvvvvl 88");
		StartCoroutine("btnlvl8th1", 0.001f);
	}
	public void backbtnmainmenu()
	{
		// Leaves this scene; nothing on this object is saved before the load.
		SceneManager.LoadScene("Main_Menu");

	}
	private IEnumerator menu1movment1is(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		menuitems.SetActive (true);
		menuitems.transform.localScale = new Vector3(1, 1, 1);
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
	/// <summary>
	/// Public, so a button can call it as well as Start.
	/// </summary>
	public void levelshow() {
	
		StartCoroutine("btnlvl8th1", 0.001f);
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
		playbnis1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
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
		menuitems.transform.localScale = new Vector3(0, 0, 0);
		// The menu is at x = 0 but scale 0, so it stays invisible for 0.1 s until menu1movment1is
		// sets scale 1.
		menuitems.transform.localPosition = new Vector3(0, -0.00001525879f, 0);

		playbnis1.GetComponent<Button> ().interactable = true;
		playbnis1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		StartCoroutine("menu1movment1is", 0.1f);
	}
	private  IEnumerator btnclosemenu(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		menuitems.SetActive (false);
		menuitems.transform.localScale = new Vector3 (0, 0, 0);
		menuitems.transform.localPosition = new Vector3(789, -0.00001525879f, 0);

	}
	private IEnumerator menumovment(float waitTime)
	{
		// Hides the loading items before the wait; thishurdal makes the reveal happen only on the
		// first run.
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

}
