/*
 * Character selection screen: an index steps through preview prefabs, and the screen shows each
 * character's stats and its locked or unlocked state from PlayerPrefs. Start fills the price list,
 * reads the saved "char" index and calls show_char. next_char and prev_char move the index within
 * the price list's bounds and call show_char again, which rebuilds the preview and refreshes stats
 * and the lock display. The txtPlay label text is shared state: btnPlay_game reads it to choose
 * between playing, opening the purchase canvas or failing. btnYes_belichar spends diamonds and
 * rewrites that label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class sc_menuutama_char : MonoBehaviour
{

	/// <summary>
	/// Preview prefabs indexed by playerNoPilih; needs at least as many entries as arHarga, since
	/// next_char bounds the index by the price list.
	/// </summary>
	public Transform[] prePlayer;
	private Transform contPlayer;
	/// <summary>
	/// Set only by cek_jk: 1 for indices 0 to 2, 0 otherwise.
	/// </summary>
	private int jenis_kelamin;
	public AudioClip soSfx;
	public AudioClip soFail;
	public AudioSource soSource;

	/// <summary>
	/// Overwritten in Start by the saved "char" value, which is 0 when that key was never saved.
	/// </summary>
	private int playerNoPilih = 3;
	/// <summary>
	/// Diamond price per character index; its Count bounds the selection, so five entries allow
	/// indices 0 to 4.
	/// </summary>
	ArrayList arHarga = new ArrayList();

	// Use this for initialization
	void Start ()
	{
				// The list must be filled before show_char runs, because cek_lock_character reads
				// the price for the label.
				arHarga.Add (0);
				arHarga.Add (10);
				arHarga.Add (50);
				arHarga.Add (150);
				arHarga.Add (170);



				//get playerprefs char
				playerNoPilih = PlayerPrefs.GetInt ("char");
				show_char ();

				GameObject.Find ("txtDiamond").GetComponent<Text> ().text = PlayerPrefs.GetInt ("diamond").ToString ();

		
	}

	public void next_char ()
	{
				// Example: with five prices, index 4 is the last; pressing next there plays soFail
				// and leaves the selection unchanged.
				if (playerNoPilih < arHarga.Count - 1) {
						if (PlayerPrefs.GetInt ("sfx") == 1) {
								soSource.PlayOneShot (soSfx, 55);
						}
			
						playerNoPilih++;
						show_char ();
				} else {
						if (PlayerPrefs.GetInt ("sfx") == 1) {
								soSource.PlayOneShot (soFail, 55);
						}
				}
		




	}

	public void prev_char ()
	{
				// Lower bound mirrors next_char: at index 0 only the fail sound plays.
				if (playerNoPilih > 0) {
						if (PlayerPrefs.GetInt ("sfx") == 1) {
								soSource.PlayOneShot (soSfx, 55);
						}
						playerNoPilih--;
						show_char ();
				} else {
						if (PlayerPrefs.GetInt ("sfx") == 1) {
								soSource.PlayOneShot (soFail, 55);
						}
				}
		


	}


	/// <summary>
	/// Rebuilds the preview by destroying the previous instance and spawning the current prefab at
	/// this object's position and rotation, then refreshes stats and lock UI.
	/// </summary>
	void show_char ()
	{
				if (contPlayer != null) {
						// Without this, every step would leave an extra preview in the scene.
						Destroy (contPlayer.gameObject);
				}

				contPlayer = Instantiate (prePlayer [playerNoPilih], this.transform.position, this.transform.rotation) as Transform;

				// Index 1 gets the smaller 0.33 scale; every other index uses 0.7.
				if (playerNoPilih == 1) {
						contPlayer.localScale = new Vector3 (0.33f, 0.33f, 0.33f);
				} else {
						contPlayer.localScale = new Vector3 (0.7f, 0.7f, 0.7f);

				}


		


				// Sends the idle animation with the cek_jk code to whichever object carries the
				// "pemain" tag.
				GameObject.FindGameObjectWithTag ("pemain").SendMessage ("anim_idle", cek_jk ());
				// Hides the ball placeholder; Update keeps it hidden every frame.
				GameObject.Find ("ball_temp_physic").GetComponent<MeshRenderer> ().enabled = false;
				// jenis_kelamin was just set by cek_jk above, so this sends the same value to the
				// new preview.
				contPlayer.SendMessage ("anim_idle", jenis_kelamin);
				show_skill ();
				cek_lock_character ();
		
	}

	/// <summary>
	/// Writes the three stat labels for the current index; an index with no branch leaves the
	/// previous text in place.
	/// </summary>
	void show_skill ()
	{

				Debug.Log ("Define Skill Player no : " + playerNoPilih);

				if (playerNoPilih == 0) {
						GameObject.Find ("box_skill1").GetComponentInChildren<Text> ().text = "Speed : 70";
						GameObject.Find ("box_skill2").GetComponentInChildren<Text> ().text = "Balance : 70";
						GameObject.Find ("box_skill3").GetComponentInChildren<Text> ().text = "Accuracy : 70";

				} else if (playerNoPilih == 1) {
						GameObject.Find ("box_skill1").GetComponentInChildren<Text> ().text = "Speed : 80";
						GameObject.Find ("box_skill2").GetComponentInChildren<Text> ().text = "Balance : 80";
						GameObject.Find ("box_skill3").GetComponentInChildren<Text> ().text = "Accuracy : 75";

				} else if (playerNoPilih == 2) {
						GameObject.Find ("box_skill1").GetComponentInChildren<Text> ().text = "Speed : 85";
						GameObject.Find ("box_skill2").GetComponentInChildren<Text> ().text = "Balance : 70";
						GameObject.Find ("box_skill3").GetComponentInChildren<Text> ().text = "Accuracy : 85";
				} else if (playerNoPilih == 3) {
						GameObject.Find ("box_skill1").GetComponentInChildren<Text> ().text = "Speed : 70";
						GameObject.Find ("box_skill2").GetComponentInChildren<Text> ().text = "Balance : 60";
						GameObject.Find ("box_skill3").GetComponentInChildren<Text> ().text = "Accuracy : 88";
				} else if (playerNoPilih == 4) {
						GameObject.Find ("box_skill1").GetComponentInChildren<Text> ().text = "Speed : 70";
						GameObject.Find ("box_skill2").GetComponentInChildren<Text> ().text = "Balance : 70";
						GameObject.Find ("box_skill3").GetComponentInChildren<Text> ().text = "Accuracy : 82";
				} else if (playerNoPilih == 5) {
						GameObject.Find ("box_skill1").GetComponentInChildren<Text> ().text = "Speed : 80";
						GameObject.Find ("box_skill2").GetComponentInChildren<Text> ().text = "Balance : 88";
						GameObject.Find ("box_skill3").GetComponentInChildren<Text> ().text = "Accuracy : 65";
				}

			
		
		
			
		}
	


	//check Lock-unlock ccharacter disini
#region lock-unlock
	void cek_lock_character ()
	{
				// Unlock flags use one-based keys, so index 0 reads "open_char1"; an absent key
				// reads 0 and counts as locked.
				int status = PlayerPrefs.GetInt ("open_char" + (playerNoPilih + 1));
				Debug.Log ("Char Lock : " + status);
		

				// Locked: the label shows the price, the light goes black and the diamond icon
				// appears.
				if (status == 0) {
										GameObject.Find ("txtPlay").GetComponent<Text> ().text = arHarga [playerNoPilih].ToString();
										GameObject.Find ("lampu").GetComponent<Light> ().color = Color.black;
										GameObject.Find ("icoDiamond").GetComponent<Image> ().enabled = true;
								} else {
										// The exact text "Play" is what btnPlay_game compares
										// against to treat the character as unlocked.
										GameObject.Find ("txtPlay").GetComponent<Text> ().text = "Play";
										GameObject.Find ("lampu").GetComponent<Light> ().color = Color.white;
										GameObject.Find ("icoDiamond").GetComponent<Image> ().enabled = false;
								}
		
	



		
				}
	#endregion

	// Update is called once per frame
	void Update ()
	{
				// Checked every frame, so anything that re-enables the placeholder is undone on
				// the next frame.
				if (GameObject.Find ("ball_temp_physic").GetComponent<MeshRenderer> ().enabled) {
						GameObject.Find ("ball_temp_physic").GetComponent<MeshRenderer> ().enabled = false;
				}



				// Escape returns to the main menu scene.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("Menuutama");
				}
		
	}

	public void btnPlay_game ()
	{
		// The lock state comes from the label text set by cek_lock_character or btnYes_belichar,
		// not from PlayerPrefs directly.
		if (GameObject.Find ("txtPlay").GetComponent<Text> ().text == "Play") {
						if (PlayerPrefs.GetInt ("sfx") == 1) {
								soSource.PlayOneShot (soSfx, 55);
						}
						// Removes the persistent menu music object, if present, so it does not
						// carry into gameplay.
						if (GameObject.Find("obj_music")!=null)
						Destroy (GameObject.Find ("obj_music").gameObject);
						// btnPlay_delay runs one second later.
						Invoke ("btnPlay_delay", 1);
				} else if (PlayerPrefs.GetInt ("diamond") >= (int)arHarga [playerNoPilih]) {
					//show canvas beli
				GameObject.Find ("cvs_beli").GetComponent<Canvas> ().enabled = true;
	
				} else {
						if (PlayerPrefs.GetInt ("sfx") == 1) {
								soSource.PlayOneShot (soFail, 55);
						}
				}
		}
	void btnPlay_delay(){
		// The index is saved only here, so browsing without playing leaves "char" unchanged;
		// sc_tempat_bola reads this key.
		PlayerPrefs.SetInt ("char", playerNoPilih);
		Application.LoadLevel ("gameplay");
	}
	public void btnYes_belichar ()
	{
		// The balance is checked again; if it is short, nothing changes and the canvas stays open.
		if (PlayerPrefs.GetInt("diamond")>= (int)arHarga[playerNoPilih]){
			// Example: 60 diamonds at index 2 (price 50) leaves 10, which is stored and shown.
			int sisa_diamond= PlayerPrefs.GetInt("diamond")-(int)arHarga[playerNoPilih];
			PlayerPrefs.SetInt("diamond",sisa_diamond);
			// Same one-based key that cek_lock_character reads.
			PlayerPrefs.SetInt("open_char"+(playerNoPilih+1),1);
			GameObject.Find("txtDiamond").GetComponent<Text>().text=sisa_diamond.ToString();
			GameObject.Find ("cvs_beli").GetComponent<Canvas> ().enabled = false;
			// Mirrors the unlocked branch of cek_lock_character, so the next btnPlay_game click
			// plays.
			GameObject.Find("lampu").GetComponent<Light>().color=Color.white;
			GameObject.Find ("icoDiamond").GetComponent<Image> ().enabled = false;
			GameObject.Find ("txtPlay").GetComponent<Text> ().text = "Play";
		}
	}
	public void btnNo_belichar ()
	{
		GameObject.Find ("cvs_beli").GetComponent<Canvas> ().enabled = false;
	}

	/// <summary>
	/// Returns 1 for indices 0 to 2 and 0 for 3 and above, and also stores the code in
	/// jenis_kelamin.
	/// </summary>
	int cek_jk ()
	{
				if (playerNoPilih <= 2) {
						jenis_kelamin = 1;
				} else {
						jenis_kelamin = 0;
				}
				return jenis_kelamin;
		}
}
