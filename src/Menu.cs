/*
 * Runs the main menu as a set of bool screen flags: main screen, map selection, weapon selection,
 * loading hints and a quit dialog. Start seeds PlayerPrefs defaults. OnGUI draws whichever screens
 * have their flag set and flips flags on button taps. Update handles the Escape key as Back and
 * applies muted to the AudioSource volume each frame. BestScore acts as the coin balance spent to
 * unlock the second map and the second weapon. The chosen map and weapon are written to Scene_no
 * and CurrentWeapon before a delayed scene load, while purchases, sharing and leaderboards go to
 * the billing, social and game-services plugins.
 */
using System.Collections;
using UnityEngine;

using System.Collections.Generic;

using Prime31;

public class Menu : MonoBehaviour
{
    //Define the textures in the inspector
    public Texture2D texBG;
	public Texture2D texMainBG;
	public Texture2D musicOn;
	public Texture2D musicOff;
	public Texture2D GameLogo;
	public Texture2D Logo;
    public Texture2D quitgame;
	public Texture2D selectmap;
	public Texture2D selectweapon;
	/// <summary>
	/// The level hints are full-screen images drawn while a scene load is pending; buy_popup and
	/// empty_bg1 back the weapon purchase dialog.
	/// </summary>
	public Texture2D empty_bg ,empty_bg1, level1_hint, level2_hint ,buy_popup;

	//bool to determine which display to use
	private bool showMain = true;
	/// <summary>
	/// Quit confirmation overlay; while it is set, the main screen's buttons are hidden but its
	/// background still draws.
	/// </summary>
	private bool isQuit = false;
	private bool showLevels= false,showWeapons =false;
	/// <summary>
	/// Records whether sound was already muted when the quit dialog opened, so cancelling the
	/// dialog unmutes only if the dialog itself did the muting.
	/// </summary>
	bool soundAlreadyMuted = false;
	private bool muted = false;
	private bool mapcoming = false;
	private bool guncoming = false;
	/// <summary>
	/// level1 and level2 pick the hint image shown during the load delay; is_purchase opens the
	/// weapon buy popup; is_lesscoin shows the not-enough-coins banner for two seconds.
	/// </summary>
	private bool level1=false,level2=false,is_purchase=false,is_lesscoin=false;
	/// <summary>
	/// Map picked on the level screen (1 or 2); it decides which scene the weapon buttons load.
	/// </summary>
	private int mapNum=0;
	//The pre-defined guiStyle for the menu
	public GUISkin guiSkin;
	public AudioClip playClickSound;
	/// <summary>
	/// Seeds missing PlayerPrefs keys so later GetInt reads have defined values. Sound is forced to
	/// enabled before SoundCheck reads it, so the menu always starts unmuted.
	/// </summary>
	void Start () {
		if (!PlayerPrefs.HasKey("Best_total"))
		{
			PlayerPrefs.SetInt("Best_total", 0);
		}
		PlayerPrefs.SetString("Sound", "enabled");
		if (!PlayerPrefs.HasKey("BestScore"))
		{
			PlayerPrefs.SetInt("BestScore", 0);
		}
		if (!PlayerPrefs.HasKey("Map2Status"))
		{
			// Map2Status defaults to 1, so on a fresh install the second map starts unlocked and
			// its 500-coin unlock button is not drawn.
			PlayerPrefs.SetInt("Map2Status", 1);
		}
		if (!PlayerPrefs.HasKey("Weapon2Status"))
		{
			PlayerPrefs.SetInt("Weapon2Status", 0);
		}
		// Rewrites CurrentWeapon with its own value; GetInt returns 0 for a missing key, so on
		// first run this creates the key with weapon 0.
		PlayerPrefs.SetInt("CurrentWeapon", PlayerPrefs.GetInt("CurrentWeapon"));
		PlayerPrefs.Save();
		SoundCheck();
		soundAlreadyMuted= false;
		is_lesscoin =false;

		Fbtwiiter.show_splash = false;
		// GetInt yields 0 when no_ads was never set, so the banner shows until that key holds a
		// non-zero value.
		if (PlayerPrefs.GetInt ("no_ads") == 0) {
			AdsManager.instance.showBanner ();
		}
	}

	/// <summary>
	/// Volume is reapplied from muted every frame, so a direct volume write in OnGUI lasts only
	/// until the next Update; muted is the real switch.
	/// </summary>
	void Update(){
		if(!muted){
			GetComponent<AudioSource>().volume = 0.8f;
		}else if(muted){
			GetComponent<AudioSource>().volume = 0.0f;
		}

		// Escape acts as Back. On the main screen it opens the quit dialog, and on the map screen
		// it returns to main. On the weapon screen it returns to maps, unless the buy popup is
		// open.
		if (Input.GetKeyDown ("escape")) {
			if(showMain){
				// The mute state is recorded only on the first press, so a later Escape after the
				// Quit button has muted sound cannot overwrite soundAlreadyMuted with true.
				if(!isQuit)
					soundAlreadyMuted = muted;
				isQuit = true;
			}else if(showLevels){
				showLevels= false;
				showMain = true;
			}else if(showWeapons && !is_purchase){
				showWeapons=false;
				showLevels= true;
			}
		}
	}

	/// <summary>
	/// Called through Invoke two seconds after a failed coin purchase to hide the warning banner.
	/// </summary>
	void hidelesscoins(){
		is_lesscoin = false;
	}

    /// <summary>
    /// Each screen is a separate if rather than an else-if, so several can draw in one pass, and
    /// later blocks (loading hints, quit dialog) paint over earlier ones. OnGUI runs for several
    /// events per frame, and a button check returns true only on the click event.
    /// </summary>
    void OnGUI()
    {
		//Loading the GUI skin
		GUI.skin = guiSkin;

		// Scales the score label font with screen width; for example, 1280 px wide gives
		// (int)23.04 = 23.
		guiSkin.customStyles [2].fontSize = (int)(Screen.width * 0.018f);
        //Showing the main buttons if showMain is set to true
		if (showMain)
		{
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), texMainBG);
			GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.15f, Screen.width * 0.3f, Screen.height * 0.3f), Logo);
			if (!isQuit)
			{
				if (PlayerPrefs.GetInt ("no_ads") == 0) {
					// The remove-ads button appears only while no_ads is 0. purchase_click stays
					// true after one tap, so further taps send no new purchase request until that
					// flag is reset.
					if (GUI.Button (new Rect (Screen.width * 0.81f, Screen.height * 0.04f, Screen.height * 0.1f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [35])) {
						if (!StorePurchase.purchase_click) {
							GoogleIAB.purchaseProduct ("no_ads");
							StorePurchase.purchase_click = true;
						}
					}
				}


				if (GUI.Button (new Rect (Screen.width * 0.085f, Screen.height * 0.54f, Screen.width * 0.08f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [40])) {
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
					Application.OpenURL("http://ixrivan.example/privacy-policy/");
				}
				if (GUI.Button (new Rect (Screen.width * 0.185f, Screen.height * 0.54f, Screen.width * 0.08f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [36])) {
					// With a valid session the share dialog opens. Otherwise this tap only starts
					// a login, and a second tap is needed to share.
					if (FacebookAndroid.isSessionValid ()){
						var dict = new Dictionary<string, object>();
						dict["contentURL"] = "https://play.google.com/store/apps/details?id=com.ixrivan.DeerHunting";
						dict["title"] = "Dare to beat my scores in Deer Hunting....";
						dict["imageURL"] = "http://www.ixrivan.example/wp-content/uploads/2016/01/DeerHunting_Icon2-300x300.png";
						dict["description"] = "Play the Deer Hunting game & beat my scores....";

						FacebookAndroid.showFacebookShareDialog (dict);
					}else {
						FacebookAndroid.loginWithReadPermissions(new string[]{"email", "user_birthday", "user_friends"});
					}
				}
				if (GUI.Button (new Rect (Screen.width * 0.285f, Screen.height * 0.54f, Screen.width * 0.08f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles[37])) {
					Prime31.TwitterAndroid.showLoginDialog(false);
				}
				if(GUI.Button(new Rect(Screen.width*0.65f, Screen.height*0.3f, Screen.width*0.3f,Screen.height*0.12f),string.Empty,guiSkin.customStyles[4])){
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
					showMain = false;
					showLevels = true;
				}
				// The mute button toggles muted together with AudioListener.pause and persists the
				// choice under the Sound key.
				if(!muted){
					if(GUI.Button(new Rect(Screen.width*0.89f, Screen.height*0.04f, Screen.width*0.08f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[38])){
						GetComponent<AudioSource>().volume = 0.0f;
						muted = true;
						AudioListener.pause= true;
						PlayerPrefs.SetString ("Sound", "muted");
						PlayerPrefs.Save ();
					}
				}else if(muted){
					if(GUI.Button(new Rect(Screen.width*0.89f, Screen.height*0.04f, Screen.width*0.08f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[39])){
						GetComponent<AudioSource>().volume = 0.8f;
						AudioListener.pause= false;
						muted = false;
						PlayerPrefs.SetString ("Sound", "enabled");
						PlayerPrefs.Save ();
					}
				}

				if(GUI.Button(new Rect(Screen.width*0.65f, Screen.height*0.45f, Screen.width*0.3f,Screen.height*0.12f),string.Empty,guiSkin.customStyles[5])){
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
					Application.OpenURL("https://play.google.com/store/search?q=pub%3AIxriVan");
				}
				// The Quit button opens the confirm dialog and mutes sound while it shows. If
				// sound was already muted, it sets soundAlreadyMuted instead, so cancelling leaves
				// sound muted.
				if(GUI.Button(new Rect(Screen.width*0.65f, Screen.height*0.75f, Screen.width*0.3f,Screen.height*0.12f),string.Empty,guiSkin.customStyles[6])){
					isQuit = true;
					if(!muted){
						GetComponent<AudioSource>().volume = 0.0f;
						muted = true;
						PlayerPrefs.SetString ("Sound", "muted");
						PlayerPrefs.Save ();
					}else{
						soundAlreadyMuted = true;
					}
				}

				if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.3f, Screen.height * 0.12f), string.Empty, guiSkin.customStyles [20])) {
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixrivan.DeerHunting");
				}
				if (GUI.Button (new Rect ((float)(Screen.width * 0.1), Screen.height * 0.71f, Screen.width * 0.25f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [30])) {
					// Both branches set show_leaderboard; when the player is not signed in,
					// authentication is started first.
					if(PlayGameServices.isSignedIn()){
						Gamecenter.text = "signed";
						Gamecenter.show_leaderboard = true;
					}else{
						Gamecenter.text = "not singhed";
						PlayGameServices.authenticate();
						Gamecenter.show_leaderboard = true;
					}
				}
			}
        }
		if(showLevels){
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),texMainBG);
			GUI.Box(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height), string.Empty);
			GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.04f, Screen.width*0.25f,Screen.height*0.1f),selectmap);
			GUI.DrawTexture(new Rect(Screen.width*0.75f, Screen.height*0.01f, Screen.width*0.25f,Screen.height*0.25f),empty_bg);

			// BestScore is the balance that the unlock purchases deduct from; Best_total is shown
			// beside it and is never changed in this class.
			GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.132f,Screen.width*0.1f,Screen.height*0.05f),string.Empty+PlayerPrefs.GetInt("BestScore"),guiSkin.customStyles[2]);
			GUI.Label(new Rect(Screen.width*0.87f,Screen.height*0.18f,Screen.width*0.1f,Screen.height*0.05f),string.Empty+PlayerPrefs.GetInt("Best_total"),guiSkin.customStyles[2]);

			if(GUI.Button(new Rect(Screen.width*0.01f, Screen.height*0.05f, Screen.width*0.25f,Screen.height*0.1f),string.Empty,guiSkin.customStyles[17])){
				showMain = true;
				showLevels= false;
				AudioSource.PlayClipAtPoint(playClickSound, transform.position);
			}

			// Map 1 is always available; its zero-based index is stored under Scene_no.
			if(GUI.Button(new Rect(Screen.width*0.075f, Screen.height*0.275f, Screen.width*0.35f,Screen.height*0.625f),string.Empty,guiSkin.customStyles[12])){
				showWeapons=true;
				showLevels= false;
				mapNum=1;
				PlayerPrefs.SetInt ("Scene_no",0);
				AudioSource.PlayClipAtPoint(playClickSound, transform.position);
			}
			// A tap on the locked second map spends 500 from BestScore if the balance allows; for
			// example, 730 becomes 230 and Map2Status becomes 1. With less, the tap does nothing.
			// The unlocked button replaces this one on the next GUI pass.
			if (PlayerPrefs.GetInt ("Map2Status") == 0) {
				if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.275f, Screen.width * 0.35f, Screen.height * 0.625f), string.Empty, guiSkin.customStyles [23])) {
					if (PlayerPrefs.GetInt ("BestScore") >= 500) {
						PlayerPrefs.SetInt ("BestScore", (PlayerPrefs.GetInt ("BestScore") - 500));
						PlayerPrefs.SetInt ("Map2Status", 1);

						is_purchase= false;
					}
				}
			} else if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.275f, Screen.width * 0.35f, Screen.height * 0.625f), string.Empty, guiSkin.customStyles [28])) {
				showWeapons = true;
				showLevels = false;
				mapNum = 2;
				PlayerPrefs.SetInt ("Scene_no", 1);
				AudioSource.PlayClipAtPoint(playClickSound, transform.position);
			}
		}
		if(showWeapons){
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),texMainBG);
			GUI.Box(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height), string.Empty);
			GUI.DrawTexture(new Rect(Screen.width*0.75f, Screen.height*0.01f, Screen.width*0.25f,Screen.height*0.25f),empty_bg);

			GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.132f,Screen.width*0.1f,Screen.height*0.05f),string.Empty+PlayerPrefs.GetInt("BestScore"),guiSkin.customStyles[2]);
			GUI.Label(new Rect(Screen.width*0.87f,Screen.height*0.18f,Screen.width*0.1f,Screen.height*0.05f),string.Empty+PlayerPrefs.GetInt("Best_total"),guiSkin.customStyles[2]);

			// While the buy popup is up, the weapon screen's normal buttons are not drawn, and
			// Update ignores Escape.
			if (is_purchase) {
				if(is_lesscoin){
					GUI.DrawTexture(new Rect(Screen.width*0.3f, Screen.height*0.1f, Screen.width*0.4f,Screen.height*0.12f),empty_bg1);
					GUI.Label (new Rect (Screen.width * 0.355f, Screen.height * 0.11f, Screen.width * 0.1f, Screen.height * 0.1f), "Not enough coins to unlock this gun", guiSkin.customStyles [2]);
				}
				GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.25f, Screen.width * 0.6f, Screen.height * 0.6f), buy_popup);

				// Real-money purchase of the second gun, guarded by the same purchase_click flag
				// as the remove-ads button.
				if (GUI.Button (new Rect (Screen.width * 0.22f, Screen.height * 0.72f, Screen.width *0.25f, Screen.height*0.1f), string.Empty,guiSkin.customStyles[31])) {
					if(!StorePurchase.purchase_click){
						GoogleIAB.purchaseProduct("night_vision_gun");
						StorePurchase.purchase_click = true;
					}
				}
				if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.6f, Screen.width * 0.25f, Screen.height*0.1f), string.Empty,guiSkin.customStyles[34])){
					// A coin purchase deducts 1000; for example, 1200 leaves 200 and sets
					// Weapon2Status to 1. Below 1000, the warning shows for two seconds through
					// hidelesscoins.
					if (PlayerPrefs.GetInt ("BestScore") >= 1000) {
						PlayerPrefs.SetInt ("BestScore", (PlayerPrefs.GetInt ("BestScore") - 1000));
						PlayerPrefs.SetInt ("Weapon2Status", 1);

						is_purchase = false;
					}else{
						is_lesscoin = true;
						Invoke("hidelesscoins",2.0f);
					}
				}
				if (GUI.Button (new Rect (Screen.width * 0.53f, Screen.height * 0.72f, Screen.width * 0.25f, Screen.height*0.1f), string.Empty,guiSkin.customStyles[32])){
					is_purchase = false;
				}
			} else {
				GUI.DrawTexture (new Rect (Screen.width * 0.4f, Screen.height * 0.04f, Screen.width * 0.25f, Screen.height * 0.1f), selectweapon);
				if (GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.05f, Screen.width * 0.25f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [17])) {
					showWeapons = false;
					showLevels= true;
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
				}
				// On map 1, the first weapon saves CurrentWeapon 0 and loads scene 2 after the
				// delay. On map 2, it only shows the guncoming screen, so map 2 is entered only
				// with the second weapon.
				if(GUI.Button(new Rect(Screen.width*0.075f, Screen.height*0.275f, Screen.width*0.375f,Screen.height*0.6f),string.Empty,guiSkin.customStyles[13])){
					if(mapNum==1){
						PlayerPrefs.SetInt ("CurrentWeapon", 0);
						PlayerPrefs.Save ();
						level1= true;
						showWeapons=false;

						StartCoroutine (loadnextlevel (2));
						AudioSource.PlayClipAtPoint(playClickSound, transform.position);
					}
					else{
						showWeapons=false;
						guncoming=true;
					}
				}
				if (PlayerPrefs.GetInt ("Weapon2Status") == 0) {
					if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.275f, Screen.width * 0.375f, Screen.height * 0.6f), string.Empty, guiSkin.customStyles [24])) {
						is_purchase = true;
					}
				} else if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.275f, Screen.width * 0.375f, Screen.height * 0.6f), string.Empty, guiSkin.customStyles [29])) {
					// The unlocked second weapon saves CurrentWeapon 1. Map 1 then loads scene 2
					// and map 2 loads scene 3, each after the five-second wait.
					PlayerPrefs.SetInt ("CurrentWeapon", 1);
					PlayerPrefs.Save();
					if(mapNum==1){
						level1= true;
						StartCoroutine (loadnextlevel (2));
					}
					else{
						level2= true;
						StartCoroutine (loadnextlevel (3));
					}
					showWeapons=false;
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
				}
			}
		}

		// While a load is pending, level1 or level2 keeps requesting the activity indicator and
		// drawing the full-screen hint over everything before it. Neither flag is cleared in this
		// class.
		if(level1){
			Loadscreen();
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),level1_hint);
		}
		if(level2){
			Loadscreen();
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),level2_hint);
		}

		if(mapcoming){
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),texMainBG);
			if(GUI.Button(new Rect(Screen.width*0, Screen.height*0.4f, Screen.width,Screen.height*0.3f),string.Empty,guiSkin.customStyles[25])){
				showLevels = true;
				mapcoming=false;
			}
		}
		if(guncoming){
			GUI.DrawTexture(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height),texMainBG);
			if(GUI.Button(new Rect(Screen.width*0, Screen.height*0.4f, Screen.width,Screen.height*0.3f),string.Empty,guiSkin.customStyles[26])){
				showWeapons = true;
				guncoming=false;
			}
		}
		// The quit dialog is drawn last, so it covers any screen drawn above it.
		if(isQuit){
			GUI.Box(new Rect(Screen.width*0,Screen.height*0,Screen.width,Screen.height), string.Empty);
			GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.3f, Screen.width*0.3f, Screen.height*0.2f), quitgame);
			// Cancel restores sound only when the dialog itself muted it; otherwise it just clears
			// soundAlreadyMuted for the next time.
			if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.5f, Screen.width*0.1f, Screen.height*0.15f), string.Empty, guiSkin.customStyles [11])) {
				isQuit = false;
				if(!soundAlreadyMuted){
					GetComponent<AudioSource>().volume = 0.8f;
					muted = false;
					PlayerPrefs.SetString ("Sound", "enabled");
					PlayerPrefs.Save ();
				}else{
					soundAlreadyMuted = false;
				}
			}
			if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.5f, Screen.width*0.1f,Screen.height*0.15f), string.Empty, guiSkin.customStyles[10])){
				Application.Quit();
			}
		}
    }

	/// <summary>
	/// Shows the large activity indicator; it is called on every GUI pass while a level flag is
	/// set.
	/// </summary>
	void Loadscreen(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	}

    /// <summary>
    /// Waits five seconds, leaving the hint image on screen, then loads the scene by build index (2
    /// or 3 from the weapon buttons).
    /// </summary>
    IEnumerator loadnextlevel(int num)
    {
		yield return new WaitForSeconds (5.0f);
        Application.LoadLevel(num);
    }

	/// <summary>
	/// Maps the stored Sound string onto muted; any other value leaves muted unchanged.
	/// </summary>
	void SoundCheck(){
		if(PlayerPrefs.GetString ("Sound") == "enabled"){
			muted = false;
		}else if(PlayerPrefs.GetString ("Sound") == "muted"){
			muted = true;
		}
	}
}
