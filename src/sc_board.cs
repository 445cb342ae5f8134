/*
 * Runs one level: it reads the saved level and running score, derives the target score and time
 * limit from the level, counts the clock down and, when time runs out, shows the win or lose
 * panel. sc_bola calls tambah_score for each basket and reset_combo for each miss, and the combo
 * count drives points per basket, ring effects and, on a win, the diamond award. The clock only
 * runs once another script sets stat_start_game, and it stops for good once stat_over_game is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_board : MonoBehaviour {
	public bool stat_over_game;
	public bool stat_start_game;
	public int score_game;
	/// <summary>
	/// Set in Start as level * (level * 10 + 20): level 1 gives 1 * 30 = 30, level 2 gives 2 * 40 =
	/// 80.
	/// </summary>
	private int target_score;
	public int combo_masuk;
	/// <summary>
	/// Points per basket: 2 plus a combo bonus capped at 3, so it ranges from 2 to 5.
	/// </summary>
	private int scorepoint = 2;
	/// <summary>
	/// Combo count that fires the next explosion and bonus step; each step moves it from n to 2n +
	/// 2, so 3, 8, 18, 38.
	/// </summary>
	private int nextCombo = 3;
	public float time_game = 55;

	public AudioClip so_ledakkan;
    public AudioClip so_timeover;
    public AudioClip so_applause;
    public AudioSource sfxSource,sfxSource2;

    public AudioClip[] so_praiseVoice;
    public AudioSource sfxSourceVoice;
	// Use this for initialization
	void Start () {
		time_game = 55;

		// GameObject.Find returns null when no object has this name, so the scene must contain
		// obj_admob or this line throws.
		GameObject.Find("obj_admob").SendMessage("RequestInterstitial");

		Debug.Log("Time game0 : "+ time_game );
		// On a first run the keys are seeded so that the reads below return level 1, score 0 and
		// max combo 0.
		if(PlayerPrefs.HasKey("level_game")==false){
			PlayerPrefs.SetInt("level_game",1);
			PlayerPrefs.SetInt("score_game",0);
			PlayerPrefs.SetInt("max_combo",0);
		}

		// Score carries across levels because next_level saves the final score before it reloads
		// the scene.
		score_game = PlayerPrefs.GetInt("score_game");
		Debug.Log("Score Game First : "+PlayerPrefs.GetInt("score_game"));
        GameObject.Find("txtScore").GetComponent<Text>().text = score_game.ToString();

		target_score = PlayerPrefs.GetInt("level_game") * ((PlayerPrefs.GetInt("level_game")*10) + 20);
		Debug.Log("Level Game : "+PlayerPrefs.GetInt("level_game") +" | Target Score : "+target_score);
		GameObject.Find("txtTarget").GetComponent<Text>().text = target_score.ToString();

		// Each level adds 5 seconds: level 1 gives 55 + 5 = 60 s and level 3 gives 70 s.
		time_game = time_game + (PlayerPrefs.GetInt("level_game")*5);

		GameObject.Find("txtLevel").GetComponent<Text>().text = PlayerPrefs.GetInt("level_game").ToString();
		// Draws the clock once before the countdown starts; time_game is at least 60 here, so the
		// ending branch cannot fire.
		update_time_game();
	}
	
	// Update is called once per frame
	void Update () {
		if(stat_over_game==false&&stat_start_game==true){
			// Time.deltaTime is scaled by Time.timeScale, so dividing by it makes the clock count
			// real seconds.
			time_game = time_game - (1* Time.deltaTime/ Time.timeScale);
			update_time_game();
		}
	}

	private void update_time_game(){
		// Example: time_game 65.4 gives mn 1 and se 5, displayed as "01:05".
		float mn = Mathf.Floor(time_game / 60);
		float se = Mathf.Floor(time_game % 60);
		string teks_menit = string.Empty;
		// Pads a single digit to two characters.
		if(mn.ToString().Length==1) {
			teks_menit ="0"+mn.ToString();
		} else {
			teks_menit = mn.ToString();
		}
		string teks_detik = string.Empty;

		if(se.ToString().Length==1) {
			teks_detik="0"+se.ToString();
		} else {
			teks_detik = se.ToString();
		}

		// The game ends at 1 second left, not at zero. Update stops calling this method once
		// stat_over_game is true, so the block below runs once.
		if(time_game<=1){
			//game over
			stat_over_game = true;	
			if(PlayerPrefs.GetInt("sfx")==1){
                sfxSource.PlayOneShot(so_timeover, 20);
            }

			GameObject.Find("obj_admob").SendMessage("ShowInterstitial");

            // A score equal to the target counts as a win.
            if(score_game >= target_score) {
                GameObject.Find("cvs_ending_win").GetComponent<Canvas>().enabled = true;
               
                iTween.ScaleFrom (GameObject.Find ("box_ending_win").gameObject,
                    iTween.Hash ("x", 0, "y", 0, "delay", 3, "easeType", "easeOutExpo", "time", 2.0f));

				GameObject.Find("basket_player").SendMessage("char_animasi_menang");
			    
				GameObject.Find("ball_temp_physic").GetComponent<MeshRenderer>().enabled = false;
                
                GameObject.Find("txtScoreHasilWin").GetComponent<Text>().text = "Score : "+ score_game.ToString();
				// Resetting first stores a combo still running at time-out into max_combo before
				// it is displayed.
				reset_combo();
				GameObject.Find("txtMaxCombo").GetComponent<Text>().text = "Max Combo : " + PlayerPrefs.GetInt("max_combo").ToString();
				// The call also adds the award to the saved diamond balance, so it must run only
				// once per win.
				GameObject.Find("txtDiamond").GetComponent<Text>().text = hitung_dapat_diamond(PlayerPrefs.GetInt("max_combo"));

				GameObject.Find("Main Camera").SendMessage("main_lagu_menang");

                if(PlayerPrefs.GetInt("sfx")==1){
                    sfxSource2.PlayOneShot(so_applause, 25);
                }
                    
            } else {
                GameObject.Find("cvs_ending_lose").GetComponent<Canvas>().enabled = true;
                
                iTween.ScaleFrom (GameObject.Find ("box_ending_lose").gameObject,
                    iTween.Hash ("x", 0, "y", 0, "delay", 3, "easeType", "easeOutExpo", "time", 2.0f));

                GameObject.Find("txtScoreHasil").GetComponent<Text>().text = "Score : "+ score_game.ToString();
                GameObject.Find("txtTargetScore").GetComponent<Text>().text = "Target Score : "+ target_score.ToString();

				GameObject.Find("basket_player").SendMessage("char_animasi_kalah");

				GameObject.Find("ball_temp_physic").GetComponent<MeshRenderer>().enabled = false;
              

            }
		}
		GameObject.Find("txtTime").GetComponent<Text>().text = teks_menit+":"+teks_detik;
	}

	/// <summary>
	/// Returns the award as text and adds it to the saved "diamond" total.
	/// </summary>
	private string hitung_dapat_diamond(int combo){
		// Half the combo, rounded up: a combo of 5 gives 3 diamonds.
		int dapat_diamond = Mathf.CeilToInt(combo / 2f);
		Debug.Log("Diamond Dapat : "+dapat_diamond);

		int diamondku = PlayerPrefs.GetInt("diamond");
		diamondku = diamondku + dapat_diamond;
		PlayerPrefs.SetInt("diamond",diamondku);

		return dapat_diamond.ToString();
	}

	/// <summary>
	/// Called through SendMessage by sc_bola when a ball passes the detector. Points use the
	/// current scorepoint before the combo is raised, so a new bonus applies from the next basket.
	/// </summary>
	public void tambah_score(){
		score_game = score_game + scorepoint;
		GameObject.Find("txtScore").GetComponent<Text>().text = score_game.ToString();
        //aud_praise
        if (PlayerPrefs.GetInt("sfx")==1){
			
			// The upper bound of the integer Random.Range is exclusive, so this picks 0 to 4 and
			// so_praiseVoice needs at least five clips.
			int randk = Random.Range(0,5);
			sfxSourceVoice.PlayOneShot(so_praiseVoice[randk], 70);
        }
        combo_masuk++;
        Debug.Log("combo_masuk : "+combo_masuk);
		efek_combo();
	}

	private void efek_combo(){
		
		// Ring fire is lit once, on the third basket in a row.
		if(combo_masuk==3){
			GameObject.Find("ring_lingkar1").SendMessage("nyalakan_api_ring");
		}

		// Fires at combos 3, 8, 18 and 38, because nextCombo doubles plus 2 after each hit.
		if(combo_masuk%nextCombo==0){
			GameObject.Find("ring_lingkar1").SendMessage("nyalakan_ledakkan");

			// Integer division: combo 3 gives 1 (scorepoint 3), combo 8 gives 2 (scorepoint 4),
			// and combo 18 gives 6, capped to 3 (scorepoint 5).
			int pengali = (int)Mathf.Floor(combo_masuk/3);
			if(pengali>3){
				pengali = 3;
			}
			scorepoint = 2 + pengali;
            nextCombo += nextCombo + 2;

			Handheld.Vibrate();

            if (PlayerPrefs.GetInt("sfx")==1){
                sfxSource.PlayOneShot(so_ledakkan, 20);
            }
		}
	}

	/// <summary>
	/// Called on a miss by sc_bola and at a win. It records the best combo, then restores the
	/// starting points and threshold.
	/// </summary>
	public void reset_combo(){

		if(PlayerPrefs.GetInt("max_combo") < combo_masuk){
			PlayerPrefs.SetInt("max_combo",combo_masuk);
		}

		combo_masuk = 0;
		scorepoint = 2;
		nextCombo = 3;
	}
}
