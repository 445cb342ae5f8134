/*
 * Controls one thrown ball. The ball stays hidden, without gravity or collider, until thrown.
 * While the game runs, Update reads a drag: its upward length fills the power bar, and a release
 * or a long enough hold asks basket_player to play the shoot animation, which calls shoot_ball
 * back on this ball. shoot_ball turns power and sideways drift into forces applied half a second
 * later and schedules the next ball two seconds later. Trigger and collision handlers then report
 * a basket or a miss to sc_board.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class sc_bola : MonoBehaviour {
	//stat lempar
	private bool statLempar;
	//komponen rigid
	private Rigidbody rbbola;
	private Collider colbola;
	//swipe
	private Vector2 downSwipe,updateSwipe;

	/// <summary>
	/// Set on press and on committed throw. With statLempar, no code here clears them, so each ball
	/// instance takes one drag and one throw.
	/// </summary>
	private bool statTekanMouse,statAngkatMouse;

	/// <summary>
	/// Frames the button has been held since the press.
	/// </summary>
	private int delaySwipe;
	private bool statBolaMasuk;

	//define power shoot
	private float idealShootY = 800;
	private float idealShootX = 370;
	/// <summary>
	/// Upward drag in pixels that fills the bar completely.
	/// </summary>
	private float maxSwipe = 1000;
	/// <summary>
	/// Hold limit in frames; definisi_skill_character overwrites it per character.
	/// </summary>
	private int defDelaySwipe = 50;
	/// <summary>
	/// Sideways drag is clamped to plus or minus this many pixels.
	/// </summary>
	private float maxMiring = 100f;

	//char-ist
	private float toleransiMiring = 11;
	private float toleransiPower = 0.1f;

	public AudioClip so_ballin, so_ring,so_tanah;
    private AudioSource soSource;

	private TrailRenderer trail;

	void Start () {
		rbbola = GetComponent<Rigidbody>();
		colbola = GetComponent<SphereCollider>();

		// The ball waits at rest, without collisions, until delay_bola_shoot enables physics.
		rbbola.useGravity = false;
		colbola.enabled = false;

		GameObject.Find("bar_isi").GetComponent<Image>().fillAmount = 0;

		transform.Find("ball").GetComponent<MeshRenderer>().enabled = false;

		soSource = GetComponent<AudioSource>();

		trail = GetComponentInChildren<TrailRenderer>();
		trail.sortingLayerName = "bg";
		trail.sortingOrder = -10;

		// Character tuning must be set before any drag is read. The trail check lights the trail
		// if a combo of 3 or more is already running.
		definisi_skill_character();
		cek_nyala_api_trail_bola();

	}

	/// <summary>
	/// Chooses tuning from the saved "char" value. Any value outside 0 to 5 keeps the field
	/// defaults of 50 frames, 11 pixels and 0.1.
	/// </summary>
	private void definisi_skill_character(){
		Debug.Log("No Char : "+ PlayerPrefs.GetInt("char"));
		int karakter = PlayerPrefs.GetInt("char");

		if(karakter == 0){
			//spin mobility - ok kanan kiri
			defDelaySwipe = 20;
			toleransiMiring = 35;
			toleransiPower = 0.05f;

		} else if(karakter == 1){
			//spin mobility 2 - bagus juga banyak aksi
			defDelaySwipe = 20;
			toleransiMiring = 40;
			toleransiPower = 0.06f;

		} else if(karakter == 2){
			//streetball - Oke tengah atas 
			defDelaySwipe = 25;
			toleransiMiring = 38;
			toleransiPower = 0.07f;

		} else if(karakter == 3){
			//slam - oke tengah atas
			defDelaySwipe = 30;
			toleransiMiring = 35;
			toleransiPower = 0.9f;

		} else if(karakter == 4){
			//Wolf - Wow bagus... 
			defDelaySwipe = 35;
			toleransiMiring = 35;
			toleransiPower = 0.06f;

		} else if(karakter == 5){
			//bright - maunyaa banget tengahh mulu kanan kiri
			defDelaySwipe = 30;
			toleransiMiring = 45;
			toleransiPower = 0.05f;
		}



	}

	void Update () {
		sc_board boardCS = GameObject.Find("cvs_board").GetComponent<sc_board>();
		if(boardCS.stat_over_game==false){
			if(boardCS.stat_start_game==true){
				if(statLempar==false){
					//mouse down
					if(statTekanMouse==false){
						if(Input.GetMouseButtonDown(0)){
							downSwipe = new Vector2( Input.mousePosition.x, Input.mousePosition.y); 
							statTekanMouse=true;
						}
					} else if(statAngkatMouse==false) {
						float barpow = 0;
						if(Input.GetMouseButton(0)) {
							updateSwipe = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
							float panjangswipey = updateSwipe.y - downSwipe.y;
							// Example: a 600 px upward drag gives 0.6. The bar is only ever
							// raised, so it keeps the peak drag and a downward drag leaves it
							// unchanged.
							if(panjangswipey >= maxSwipe) {
								panjangswipey = maxSwipe;
							}
							barpow = panjangswipey / maxSwipe;
							if(barpow >= GameObject.Find("bar_isi").GetComponent<Image>().fillAmount){
								GameObject.Find("bar_isi").GetComponent<Image>().fillAmount = barpow;
							}
							// Counted per frame, so the hold limit depends on frame rate. With
							// character 0, holding for 20 frames commits the throw without a
							// release.
							delaySwipe++;
							if(delaySwipe >= defDelaySwipe){
								delaySwipe = 0;
								statAngkatMouse = true;
								// Passes this ball's name so sc_human_act can send shoot_ball back
								// to this object.
								GameObject.Find("basket_player").SendMessage("anim_shoot",this.gameObject.name);
							}
						} 
						if(Input.GetMouseButtonUp(0)){
							delaySwipe = 0;
							statAngkatMouse = true;
							GameObject.Find("basket_player").SendMessage("anim_shoot",this.gameObject.name);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Doubling the fill makes a half-full bar the ideal power of 1, and the tolerance moves the
	/// power toward 1 without crossing it. Example with toleransiPower 0.1: fill 0.6 gives 1.2,
	/// then 1.1; fill 0.45 gives 0.9, then 1.0.
	/// </summary>
	public void shoot_ball(){
		float barpow = GameObject.Find("bar_isi").GetComponent<Image>().fillAmount * 2;
		if(barpow > 1){
			barpow = barpow - toleransiPower;
			if(barpow<1){
				barpow=1f;
			}
		} else {
			barpow = barpow + toleransiPower;
			if(barpow>1){
				barpow = 1;
			}
		}
		Debug.Log("barpow (toleransi) : "+barpow);
		//slide kanan kiri
		float delX = updateSwipe.x - downSwipe.x;
		if(delX < -maxMiring) {
			delX = -maxMiring;
		} else if(delX > maxMiring) {
			delX = maxMiring;
		}

		//ukuran terbaik 0
		if(delX < 0){
			delX = delX + toleransiMiring;
			if(delX>0){
				delX = 0;
			}
		} else if(delX > 0){
			delX = delX - toleransiMiring;
			if(delX<0){
				delX = 0;
			}
		}


		// Hides the placeholder ball while the throw animation plays; delay_buat_bola shows it
		// again.
		GameObject.Find("ball_temp_physic").GetComponent<MeshRenderer>().enabled = false;
		StartCoroutine(delay_bola_shoot(barpow,delX));
		StartCoroutine(delay_buat_bola());
	}

	/// <summary>
	/// After half a second it reveals the real ball, enables physics and applies forces: a fixed
	/// upward force, a leftward force scaled by power, and a sideways z force in the default force
	/// mode.
	/// </summary>
	IEnumerator delay_bola_shoot(float barpow,float kemiringanX){
		yield return new WaitForSeconds(0.5f);
		Debug.Log("Hasil Toleransi kemiringan X : "+kemiringanX);
		transform.Find("ball").GetComponent<MeshRenderer>().enabled = true;
		rbbola.useGravity = true;
		colbola.enabled = true;
		cek_nyala_api_trail_bola();
		rbbola.AddForce(Vector3.up * idealShootY,ForceMode.Acceleration);
		rbbola.AddForce(Vector3.left * (barpow*idealShootX), ForceMode.Acceleration);
		rbbola.AddForce(0, 0, kemiringanX);
		statLempar = true;
	}
	/// <summary>
	/// Two seconds after the throw it restores the placeholder and asks tempat_bola1 for the next
	/// ball.
	/// </summary>
	IEnumerator delay_buat_bola(){
		yield return new WaitForSeconds(2f);
		GameObject.Find("ball_temp_physic").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find ("tempat_bola1").SendMessage ("buatBolaBaru");
	}

	void OnTriggerEnter(Collider col) {
		if (col.collider.name == "point_detector") {
			// statBolaMasuk limits each ball to one score, and the score only counts while the
			// clock is above 1 second, the board's game-over point. The sound and net shake play
			// regardless.
			if(statBolaMasuk == false) {
				if(PlayerPrefs.GetInt("sfx")==1){
                    soSource.PlayOneShot(so_ballin, 15);
                }
                iTween.ShakePosition (GameObject.Find ("Net").gameObject,
                                     iTween.Hash ("x", 1, "time", 2.0f));

                if(GameObject.Find("cvs_board").GetComponent<sc_board>().time_game > 1) {
                    GameObject.Find("cvs_board").SendMessage("tambah_score");	
                    statBolaMasuk = true;
					
                    // Rechecked after tambah_score has raised the combo, so the trail lights on
                    // the third basket.
                    cek_nyala_api_trail_bola();
                }
			}
		}
	}

	private void cek_nyala_api_trail_bola(){
		if (GameObject.Find ("cvs_board").GetComponent<sc_board> ().combo_masuk >= 3) {
			GetComponentInChildren<TrailRenderer>().enabled = true;
		} else {
			GetComponentInChildren<TrailRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// A ball that lands without having scored counts as a miss: it ends the combo and puts out the
	/// ring fire. The ball is destroyed five seconds after any ground contact.
	/// </summary>
	void OnCollisionEnter(Collision col){
		if(col.collider.name=="tanah"){
			//cek status bola masuk
			if(statBolaMasuk == false) {
				GameObject.Find("cvs_board").SendMessage("reset_combo");
				GameObject.Find("cvs_board").GetComponent<sc_board>().combo_masuk = 0;
				GameObject.Find("ring_lingkar1").SendMessage("matikan_api_ring");
			}

			Destroy(gameObject,5f);
		} else if(col.collider.name=="ring_lingkar1"){
			if(PlayerPrefs.GetInt("sfx")==1){
                soSource.PlayOneShot(so_ring, 15);
            }
		}

		// The ground sound plays on every ground contact, including each bounce.
		if(col.collider.name=="tanah"){
			if(PlayerPrefs.GetInt("sfx")==1){
                soSource.PlayOneShot(so_tanah, 13);
            }
		}

	}
}
