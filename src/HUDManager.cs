/*
 * One player's heads-up display, holding the pause screen it hides and shows.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour {
	public GameObject pauseScreen;
}
