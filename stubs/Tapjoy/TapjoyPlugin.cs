// Stand-in for the Tapjoy ad offer wall, an ad service that is not rebuilt: it logs the request for the player's points.
using UnityEngine;

public static class TapjoyPlugin
{
	public static void GetTapPoints() { Debug.Log("Tapjoy: tap points asked"); }
}
