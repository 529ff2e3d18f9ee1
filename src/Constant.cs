using UnityEngine;

/// <summary>
/// The game's state, one for the whole game: 1 while the main menu loads, 0 in the menus and in
/// pause, 2 while a level plays. The ads that would follow the state are not part of the game.
/// </summary>
public class Constant {
	static Constant instance;
	public int state;
	public static Constant GetInstance {
		get {
			if (instance == null) {
				instance = new Constant ();
			}
			return instance;
		}
	}
	public void changeState (int newState) {
		state = newState;
	}
	public void exit () {
		Application.Quit ();
	}
}
