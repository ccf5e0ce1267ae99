/*
 * Holds only a static show_splash flag, one value shared by all scripts.
 */
using UnityEngine;

public class Fbtwiiter : MonoBehaviour {
	public static bool show_splash;
}
