using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level list: one lock image a level, hidden by the menus up to PlayerPrefs "Level", and the
/// level buttons' handler.
/// </summary>
public class levelSelectionis : MonoBehaviour {
	public GameObject[] locksimg;
	/// <summary>
	/// level is 1-based; a level whose lock image still shows does nothing.
	/// </summary>
	public void selectlevel (int level) {
		if (!locksimg [level - 1].activeSelf) {
			PlayerPrefs.SetInt ("levelConditions", level);
			SceneManager.LoadScene ("edys 5");
		}
	}
}
