/*
 * Runs the in-level HUD and menus. Awake reads settings from PlayerPrefs and sets the starting
 * deadline, and Start resets the static state that other scripts share. Update handles the escape
 * key, touches on the fire area and, in scene 0 only, the wave steps. OnGUI draws the timer,
 * score, zoom, fire and slider controls, plus the pause, quit, game-over and completion screens. A
 * wave change is a handshake: start_nextwave sets isNewWave, Update swaps the wave objects, and
 * cancel_nextwave re-arms wave_invoke. Score totals go into PlayerPrefs at most once per load,
 * guarded by score_unsaved.
 */
using UnityEngine;
public class GameGUI : MonoBehaviour
{
	public Texture2D texFire;
	public Texture2D texFireFocus;
	public Texture2D empty_bg;
	public Texture2D score_bg;
	public Texture2D transparentBG;
	public Texture2D helpingText;
	public Texture2D texScope;
	public Texture2D background;
	public Texture2D pauselogo;
	public Texture2D faillogo;
	public Texture2D nextwave;
	public Texture2D Gamecomplete_logo;
	public Texture2D quit_text;
	/// <summary>
	/// Set by Update when any touch falls inside rectFire; OnGUI reads it on each call to pick the
	/// texture and shoot.
	/// </summary>
	private bool istexFire;
	private bool isGameEnd;
	/// <summary>
	/// These static flags keep their values across a level reload, so Start sets them back to
	/// false.
	/// </summary>
	public static bool isGameOver;
	public static bool isPause = false;
	public static bool isNewWave;
	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;
	public GameObject wavePoint4;
	public GameObject wavePoint5;
	public GameObject wavePoint6;
	public Vector3[] posWavePoint1;
	public Vector3[] posWavePoint2;
	public Vector3[] posWavePoint3;
	public GameObject[] enemyArrayWave1;
	public GameObject[] enemyArrayWave2;
	public GameObject[] enemyArrayWave3;
	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;
	/// <summary>
	/// Touch.position counts y from the bottom of the screen, so a y of 0.2 of the height spans
	/// 0.584 to 0.8 of the height measured from the top, overlapping the band where OnGUI draws the
	/// fire texture.
	/// </summary>
	private Rect rectFire;
	private GunHanddle gunHanddle;
	/// <summary>
	/// Written by the vertical slider with a range from 0 to 40, and set back to 0 in Start and at
	/// each new wave.
	/// </summary>
	public static float vSliderValue;
	public GUISkin guiSkin;
	public GUIStyle mySlider;
	public GUIStyle myThumb;
	public GameObject hideSniper;
	
	/// <summary>
	/// total_time is a deadline in Time.timeSinceLevelLoad seconds, not a duration; time_left is
	/// that deadline minus the current time.
	/// </summary>
	public static float total_time;
	public static float time_left;
	/// <summary>
	/// Time at which the pause button was pressed; on resume, scene 0 adds the time elapsed since
	/// then to the deadline.
	/// </summary>
	private float pausetime;
	/// <summary>
	/// Lets each wave branch schedule start_nextwave only once; cancel_nextwave sets it back to
	/// true.
	/// </summary>
	bool wave_invoke;
	int scene_no;
	public static int score;
	bool isQuit;
	bool score_unsaved;
	/// <summary>
	/// Stays true until showbuttons runs, so the end-screen buttons appear only once that invoke
	/// has run, not in the OnGUI call that saved the score.
	/// </summary>
	bool hide_buttons;
	public static float lastshot_time;
	
	
	
	
	void Awake ()
	{
		// When no_ads is 0, show_ad is cleared, the banner is hidden and an interstitial is
		// loaded, ready for showad.
		if(PlayerPrefs.GetInt("no_ads") == 0)
		{
			PlayerPrefs.SetInt("show_ad", 0);
			AdsManager.instance.hideBanner();
			AdsManager.instance.loadInterstitial(0);
		}
		rectFire = new Rect (Screen.width - Screen.height * 0.275f, Screen.height - Screen.height * 0.8f, Screen.height * 0.216f, Screen.height * 0.216f);
		gunHanddle = GetComponent<GunHanddle> ();
		// Each load sets WavePoints to 1 and CurrentScore to 0, so the wave chain in Update starts
		// again at its first threshold.
		PlayerPrefs.SetInt ("WavePoints", 1);
		PlayerPrefs.Save ();
		PlayerPrefs.SetInt ("CurrentScore", 0);
		PlayerPrefs.Save ();
		scene_no = PlayerPrefs.GetInt ("Scene_no");
		score = 0;
		lastshot_time = 0;
		// timeSinceLevelLoad starts near 0 after a load, so these values are the first deadlines:
		// 30 s in scene 0 and 150 s elsewhere.
		if (scene_no == 0)
			total_time = 30;
		else
			total_time = 150;

		// Any other Sound value leaves the AudioSource volume as it is.
		if (PlayerPrefs.GetString ("Sound") == "enabled") {
			GetComponent<AudioSource> ().volume = 1;
		}
		if (PlayerPrefs.GetString ("Sound") == "muted") {
			GetComponent<AudioSource> ().volume = 0;
		}
	}
	void Start ()
	{
		isPause = false;
		isNewWave = false;
		isGameEnd = false;
		isQuit = false;
		isGameOver = false;
		wave_invoke = true;
		score_unsaved = true;
		// Hit_Body.total is the kill target shown as killed/total in scene 0; the first wave needs
		// 2.
		Hit_Body.killed = 0;
		Hit_Body.total = 2;
		vSliderValue = 0;
		hide_buttons = true;
	}
	
	
	/// <summary>
	/// Static, so other scripts can call it per kill without a GameGUI reference. It resets the
	/// deadline to now + 3 s plus the time that was left, so each kill adds about 3 s to the clock.
	/// Points depend on the whole seconds since lastshot_time: more than 10 s gives a
	/// flat 10, and 1 to 10 s gives 500/sec (1 s gives 500, 4 s gives 125, 10 s gives 50). Under 1
	/// s adds nothing. lastshot_time is set to now after scoring, so the next kill counts from this one.
	/// </summary>
	public static void score_count()
	{
		total_time = Time.timeSinceLevelLoad+3;

		// time_left is the value the last timecount call computed; with now = 20 s and time_left =
		// 5 s the new deadline is 28 s, so 8 s remain.
		total_time +=time_left;
		// The cast truncates, so a gap of 0.9 s gives 0 and scores nothing, and 10.9 s gives 10
		// and falls in the 500/sec branch.
		int sec = (int)(Time.timeSinceLevelLoad-lastshot_time);
		if(sec >10){
			print(">10");
			score+=10;
		}
		else if(sec >= 1)
		{
			// The float literal keeps the division from truncating: 5/3*100 gives 166.67, which
			// becomes 166 in the next line. sec is at least 1 here, so there is no divide by zero.
			float time_div = 5f/sec*100;
			print("less 10 "+time_div);
			score+=(int)(time_div);
		}
		lastshot_time = Time.timeSinceLevelLoad;
	}
	
	void showbuttons()
	{
		hide_buttons=false;
	}
	void showad()
	{
		// showad is called just before a level load or on the end screens, and does nothing when
		// no_ads is nonzero.
		if(PlayerPrefs.GetInt("no_ads")==0)
		{
		AdsManager.instance.showInterstitial(0);
		}
	}
	void timecount ()
	{
		// Called from OnGUI, so it runs on every GUI event, not once per frame. time_left is
		// static and score_count and the wave handlers read it to carry the remaining time into a
		// new deadline.
		time_left = total_time - Time.timeSinceLevelLoad;
		
		// For time_left = 75.4 this gives min 1 and sec 15, shown as "01:15".
		int min = (int)(time_left / 60);
		int sec = (int)(time_left % 60);
		// Both parts truncate toward zero, so time_left = 0.5 gives 0 and 0 and ends the game with
		// under a second left; a negative time_left such as -5 gives 0 and -5, which also ends it.
		if (min <= 0 && sec <=0) {
			isGameOver = true;
		
		} else {
			GUI.DrawTexture (new Rect (Screen.width * 0.55f, Screen.height * 0.02f, Screen.width * 0.14f, Screen.height * 0.1f), empty_bg);
			GUI.Label (new Rect (Screen.width * 0.595f, Screen.height * 0.035f, Screen.width * 0.08f, Screen.height * 0.05f), min.ToString ("D2") + ":" + sec.ToString ("D2"), guiSkin.customStyles [2]);
		}
	}
	
	void show_nextwave ()
	{
		// OnGUI draws this while isNewWave is true, which lasts until cancel_nextwave runs 3 s
		// after the wave swap.
		GUI.DrawTexture (new Rect (Screen.width * 0.37f, Screen.height * 0.15f, Screen.width * 0.2f, Screen.height * 0.1f), nextwave);
	}
	
	void start_nextwave ()
	{
		isNewWave = true;
	}
	
	void Update ()
	{
		
		
		
		// Escape freezes time and opens the quit dialog, but only during play, not on the
		// game-over or completion screens.
		if (Input.GetKeyDown ("escape") && !isGameOver && !isGameEnd) {
			isQuit = true;
			Time.timeScale = 0;
		
		}
		// The branches are gated by CurrentScore thresholds 5, 25, 65, 115 and 175 and by
		// WavePoints steps 1 to 5. Once a threshold is passed, start_nextwave is scheduled 2 s
		// later. When it sets isNewWave, the branch swaps the wave objects, sets the kill target
		// and deadline, and increments WavePoints so that this branch stops matching.
		if (scene_no == 0) {
			if (PlayerPrefs.GetInt ("CurrentScore") > 5 && PlayerPrefs.GetInt ("WavePoints") == 1) {
				if (wave_invoke) {
					Invoke ("start_nextwave", 2);
					wave_invoke = false;
				}
				if (isNewWave) {
					Invoke ("cancel_nextwave", 3);
					AS_Bullet.stagAlerted = false;
					wavePoint2.SetActive (true);
					wavePoint1.SetActive (false);
					Hit_Body.killed = 0;
					Hit_Body.total = 4;
					vSliderValue = 0;
					// The new deadline adds 35 s to the time that was left; with 10 s left, 45 s
					// remain.
					total_time = Time.timeSinceLevelLoad + 35;
					total_time += time_left;
					PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
					PlayerPrefs.Save ();
				}
			
			}
			// Same steps as the first branch; the kill target grows to 8 here, then 10, 12 and 14
			// in the later branches.
			if (PlayerPrefs.GetInt ("CurrentScore") > 25 && PlayerPrefs.GetInt ("WavePoints") == 2) {
				if (wave_invoke) {
					Invoke ("start_nextwave", 2);
					wave_invoke = false;
				}
				if (isNewWave) {
					Invoke ("cancel_nextwave", 3);
					wavePoint3.SetActive (true);
					wavePoint2.SetActive (false);
					wavePoint1.SetActive (false);
					Hit_Body.killed = 0;
					Hit_Body.total = 8;
					vSliderValue = 0;
					total_time = Time.timeSinceLevelLoad + 40;
					total_time += time_left;
					PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
					PlayerPrefs.Save ();
				}
			
			}
			if (PlayerPrefs.GetInt ("CurrentScore") > 65 && PlayerPrefs.GetInt ("WavePoints") == 3) {
				if (wave_invoke) {
					Invoke ("start_nextwave", 2);
					wave_invoke = false;
				}
				if (isNewWave) {
					Invoke ("cancel_nextwave", 3);
					vSliderValue = 0;
					total_time = Time.timeSinceLevelLoad + 45;
					total_time += time_left;
					wavePoint3.SetActive (false);
					wavePoint4.SetActive (true);
					Hit_Body.killed = 0;
					Hit_Body.total = 10;
					PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
					PlayerPrefs.Save ();
				}
			
			}
			if (PlayerPrefs.GetInt ("CurrentScore") > 115 && PlayerPrefs.GetInt ("WavePoints") == 4) {
				if (wave_invoke) {
					Invoke ("start_nextwave", 2);
					wave_invoke = false;
				}
				if (isNewWave) {
					Invoke ("cancel_nextwave", 3);
					vSliderValue = 0;
					wavePoint4.SetActive (false);
					wavePoint5.SetActive (true);
					total_time = Time.timeSinceLevelLoad + 60;
					total_time += time_left;
					Hit_Body.killed = 0;
					Hit_Body.total = 12;
					PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
					PlayerPrefs.Save ();
				
				}
			}
			if (PlayerPrefs.GetInt ("CurrentScore") > 175 && PlayerPrefs.GetInt ("WavePoints") == 5) {
				if (wave_invoke) {
					Invoke ("start_nextwave", 2);
					wave_invoke = false;
				}
				if (isNewWave) {
					Invoke ("cancel_nextwave", 3);
					AS_Bullet.stagAlerted = false;
					vSliderValue = 0;
					wavePoint5.SetActive (false);
					wavePoint6.SetActive (true);
					total_time = Time.timeSinceLevelLoad + 60;
					total_time += time_left;
					Hit_Body.killed = 0;
					Hit_Body.total = 14;
					PlayerPrefs.SetInt ("WavePoints", PlayerPrefs.GetInt ("WavePoints") + 1);
					PlayerPrefs.Save ();
				}
			}
		}
		if (Input.touchCount > 0) {
			// Any touch inside the fire area fires, whatever the other touches do.
			istexFire = false;
			for (int i = 0; i < Input.touchCount; i++) {
			
				Touch touch = Input.GetTouch (i);
				if (rectFire.Contains (touch.position))
					istexFire = true;
			}
		} else 
			istexFire = false;
	}
	
	
	/// <summary>
	/// Runs 3 s after the wave swap. It hides the banner and lets the next threshold branch
	/// schedule its own start.
	/// </summary>
	void cancel_nextwave ()
	{
		isNewWave = false;
		wave_invoke = true;
	}
	void OnGUI ()
	{
		// While paused, timecount is skipped, so the clock is not drawn and the game-over check
		// does not run.
		if (!isPause) {
			timecount ();
		
			if (scene_no == 0) {
				GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.02f, Screen.width * 0.14f, Screen.height * 0.1f), empty_bg);
			
				GUI.Label (new Rect (Screen.width * 0.295f, Screen.height * 0.035f, Screen.width * 0.08f, Screen.height * 0.05f), "" + Hit_Body.killed + "/" + Hit_Body.total, guiSkin.customStyles [2]);
			}
		}
		if (isNewWave) {
			show_nextwave ();
		}

		GUI.skin=guiSkin;
		// The font size follows the screen width; at 1280 pixels, 1280 × 0.02 = 25.6 gives 25.
		guiSkin.customStyles[2].fontSize = (int)(Screen.width*0.02f); 
		// Scene 0 shows CurrentScore read from PlayerPrefs; other scenes show the static score
		// that score_count adds to.
		if (scene_no == 0) {
			GUI.DrawTexture (new Rect (Screen.width * 0.015f, Screen.height * 0.02f, Screen.width * 0.14f, Screen.height * 0.1f), score_bg);
			GUI.Label (new Rect (Screen.width * 0.075f, Screen.height * 0.042f, Screen.width * 0.08f, Screen.height * 0.05f), "" + PlayerPrefs.GetInt ("CurrentScore"), guiSkin.customStyles [2]);
		}
		else
		{
			GUI.DrawTexture (new Rect (Screen.width * 0.015f, Screen.height * 0.02f, Screen.width * 0.17f, Screen.height * 0.1f), score_bg);
			GUI.Label (new Rect (Screen.width * 0.065f, Screen.height * 0.04f, Screen.width * 0.08f, Screen.height * 0.05f), "" + score, guiSkin.customStyles [2]);
		}
	
		// The pause button freezes time and records pausetime for the resume step.
		if (GUI.Button (new Rect (Screen.width * 0.9f, Screen.height * 0.02f, Screen.width * 0.07f, Screen.height * 0.1f), "", guiSkin.customStyles [15])) {
			isPause = true;
			Time.timeScale = 0;
			pausetime = Time.timeSinceLevelLoad;
		
		}
	
		// The slider is drawn only while hideSniper is inactive; its top value is 40 and its
		// bottom value is 0.
		if (!hideSniper.activeSelf)
			vSliderValue = GUI.VerticalSlider (new Rect (Screen.width * 0.05f, Screen.height * 0.25f, Screen.width * 0.05f, Screen.height * 0.35f), vSliderValue, 40, 0, mySlider, myThumb);


		
		// Zoom and fire controls are available only during play, not while paused, after game over
		// or after completion.
		if (!isPause && !isGameOver && !isGameEnd) {
			if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.75f, Screen.width * 0.15f, Screen.height * 0.15f), texScope, guiSkin.customStyles [0])) {
				gunHanddle.Zoom ();
				// Each press of the scope button calls Zoom and flips hideSniper between active
				// and inactive.
				if (hideSniper.activeSelf)
					hideSniper.SetActive (false);
				else
					hideSniper.SetActive (true);
				
			}
		
			if (istexFire) {
				GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.25f), texFireFocus);
				// Shoot is called on every OnGUI call while a touch stays inside the fire area.
				gunHanddle.Shoot ();
			} else
				GUI.DrawTexture (new Rect (Screen.width - Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.15f, Screen.height * 0.25f), texFire);
		
		}
		if (isPause) {
			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.0f,Screen.width*1.0f,Screen.height*1.0f),background);
			GUI.Box (new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1.0f, Screen.height * 1.0f), "");
			GUI.DrawTexture(new Rect(Screen.width*0.41f ,Screen.height*0.25f , Screen.width*0.2f , Screen.height*0.1f),pauselogo);
			// The resume button restores the time scale and, in scene 0, moves the deadline by the
			// time since pausetime.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.15f), "", guiSkin.customStyles [7])) {
				Time.timeScale = 1;
				if (scene_no == 0)
					total_time += Time.timeSinceLevelLoad - pausetime;
				isPause = false;
			}
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.15f), "", guiSkin.customStyles [8])) {
				Time.timeScale = 1;
				// Scene 1 adds score to Best_total. Other scenes add CurrentScore to BestScore and
				// twice it to Best_total, matching the doubled Score label; CurrentScore 40 adds
				// 40 and 80.
				if (score_unsaved) {
					score_unsaved = false;
					if (scene_no == 1)
						PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + score);
					else {
						PlayerPrefs.SetInt ("BestScore", PlayerPrefs.GetInt ("BestScore") + PlayerPrefs.GetInt ("CurrentScore"));
						PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + 2 * PlayerPrefs.GetInt ("CurrentScore"));
					
					}
				}		
				isPause = false;
				showad();
				// Reloads the current level, and Awake and Start reset the state for a new run.
				Application.LoadLevel (Application.loadedLevel);
			}
			
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.height * 0.15f), "", guiSkin.customStyles [9])) {
				Time.timeScale = 1;
				isPause = false;
				if (score_unsaved) {
					score_unsaved = false;
					if (scene_no == 1)
						PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + score);
					else {
						PlayerPrefs.SetInt ("BestScore", PlayerPrefs.GetInt ("BestScore") + PlayerPrefs.GetInt ("CurrentScore"));
						PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + 2 * PlayerPrefs.GetInt ("CurrentScore"));
					
					}
				}		
				// show_ad is set to 1 before showing the ad and loading level 1.
				PlayerPrefs.SetInt("show_ad",1);
				showad();
				Application.LoadLevel (1);
			
			}
			// Scene 0 shows twice CurrentScore, the same amount that was added to Best_total.
			if (scene_no == 0)
				GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.9f, Screen.width * 0.08f, Screen.height * 0.05f), "Score: " + 2 * PlayerPrefs.GetInt ("CurrentScore"), guiSkin.customStyles [2]);
			else
				GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.9f, Screen.width * 0.08f, Screen.height * 0.05f), "Score: " + score, guiSkin.customStyles [2]);
		}
		// The quit dialog opened by escape stays hidden while the game is over or paused.
		if (isQuit && !isGameOver && !isPause) {
			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.0f,Screen.width*1.0f,Screen.height*1.0f),background);
			GUI.Box (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), "");
			GUI.DrawTexture(new Rect(Screen.width*0.35f ,Screen.height*0.3f , Screen.width*0.3f , Screen.height*0.2f),quit_text);
		
			// The cancel button resumes time and closes the dialog without saving.
			if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.height * 0.15f), "", guiSkin.customStyles [11])) {
				Time.timeScale = 1;
				isQuit = false;
			
			}
			// The confirm button saves the totals once, as the pause buttons do, then quits the
			// application.
			if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.height * 0.15f), "", guiSkin.customStyles [10])) {
				Time.timeScale = 1;
				if (score_unsaved) {
					score_unsaved = false;
					if (scene_no == 1)
						PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + score);
					else {
						PlayerPrefs.SetInt ("BestScore", PlayerPrefs.GetInt ("BestScore") + PlayerPrefs.GetInt ("CurrentScore"));
						PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + 2 * PlayerPrefs.GetInt ("CurrentScore"));
					
					}
				}
				PlayerPrefs.SetInt("show_ad",1);
				Application.Quit ();
			}
		}
		
		// Checked on every OnGUI call, but the save block runs once because score_unsaved is
		// cleared.
		if (isGameOver && !isPause) {
			if (score_unsaved) {
				score_unsaved = false;
				// With a delay of 0, the buttons still appear only once the invoke runs, after
				// this save.
				Invoke ("showbuttons", 0);
				if (scene_no == 1)
					PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + score);
				else {
					PlayerPrefs.SetInt ("BestScore", PlayerPrefs.GetInt ("BestScore") + PlayerPrefs.GetInt ("CurrentScore"));
					PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + 2 * PlayerPrefs.GetInt ("CurrentScore"));
					
				}
				
			}
			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.0f,Screen.width*1.0f,Screen.height*1.0f),background);
			GUI.Box (new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1.0f, Screen.height * 1.0f), "");
			GUI.DrawTexture(new Rect(Screen.width*0.4f ,Screen.height*0.25f , Screen.width*0.2f , Screen.height*0.1f),faillogo);
			// The retry and menu buttons do not save again, because the save block above has
			// already run.
			if (!hide_buttons) {
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.15f), "", guiSkin.customStyles [8])) {
					isGameOver = false;
					showad();
					Application.LoadLevel (Application.loadedLevel);
				
				}
				if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.15f), "", guiSkin.customStyles [9])) {
					isGameOver = false;
					showad();
					Application.LoadLevel (1);
				
				}
			}
			if (scene_no == 0)
				GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), "Score: " + 2 * PlayerPrefs.GetInt ("CurrentScore"), guiSkin.customStyles [2]);
			else
				GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), "Score: " + score, guiSkin.customStyles [2]);
			
		}
		
		
		// Completion depends only on CurrentScore reaching 250, in any scene. Setting isGameEnd
		// blocks the escape dialog and hides the play controls.
		if (PlayerPrefs.GetInt ("CurrentScore") >= 250) {
			isGameEnd = true;
			if (score_unsaved) {
				score_unsaved = false;
				Invoke ("showbuttons", 0);
				if (scene_no == 1)
					PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + score);
				else {
					PlayerPrefs.SetInt ("BestScore", PlayerPrefs.GetInt ("BestScore") + PlayerPrefs.GetInt ("CurrentScore"));
					PlayerPrefs.SetInt ("Best_total", PlayerPrefs.GetInt ("Best_total") + 2 * PlayerPrefs.GetInt ("CurrentScore"));
					
				}
			}
			GUI.DrawTexture(new Rect(Screen.width*0.0f,Screen.height*0.0f,Screen.width*1.0f,Screen.height*1.0f),background);
			GUI.Box (new Rect (Screen.width * 0.0f, Screen.height * 0.0f, Screen.width * 1.0f, Screen.height * 1.0f), "");
		
			GUI.DrawTexture(new Rect(Screen.width*0.2f ,Screen.height*0.1f , Screen.width*0.6f , Screen.height*0.6f),Gamecomplete_logo);
			// On completion, Weapon2Status is set to 1 only if it was still 0.
			if(PlayerPrefs.GetInt ("Weapon2Status")==0)
			{
				PlayerPrefs.SetInt ("Weapon2Status", 1);
			}
			if (!hide_buttons) {
				if (GUI.Button (new Rect (Screen.width * 0.22f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), "", guiSkin.customStyles [9])) {
					showad();
					Application.LoadLevel (1);
				
				}
				if (GUI.Button (new Rect (Screen.width * 0.53f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.1f), "", guiSkin.customStyles [8])) {
					showad();
					Application.LoadLevel (Application.loadedLevel);
				
				}
			}
			// Like the other end screens, the completion screen shows twice CurrentScore.
			GUI.Label (new Rect (Screen.width * 0.45f, Screen.height * 0.6f, Screen.width * 0.08f, Screen.height * 0.05f), "Score: " + 2 * PlayerPrefs.GetInt ("CurrentScore"), guiSkin.customStyles [2]);
		}
		
		
	}
}
