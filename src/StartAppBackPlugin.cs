/*
 * Loads a StartApp ad, then quits on Escape unless the wrapper handles the back press.
 */
using UnityEngine;
using StartApp;
public class StartAppBackPlugin : MonoBehaviour {

	void Start() {
		StartAppWrapper.loadAd ();
	}

	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!StartAppWrapper.onBackPressed (gameObject.name)) {
				exit ();
			}
		}
	}

	void exit() {
		Application.Quit ();
	}
}
