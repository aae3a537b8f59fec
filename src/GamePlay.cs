using UnityEngine;

public class GamePlay : MonoBehaviour {

	// When set, the menu opens straight on level selection (PlayScreen.Start reads it).
	public static bool next;
}
