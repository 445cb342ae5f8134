/*
 * Runs the level intro by counting frames: it shows the level number, then "READY" at frame 50 and
 * "GO !" at frame 100. At frame 120 it hides itself, sets stat_start_game on the board so the
 * clock and throwing begin, and shows the game UI. Because the steps are counted in frames, the
 * intro's length depends on frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_cvs_begin : MonoBehaviour {
	private string isikata = string.Empty;
	private int delayGantiKata;

	public AudioSource sfxSource;
	public AudioClip sfxReady,sfxGo;
	// Use this for initialization
	void Start () {
		reset_begin();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The counter keeps rising after 120, but no step matches any later value, so the final
		// text stays.
		delayGantiKata++;
		if(delayGantiKata==50){
			isikata = "READY";
			if(PlayerPrefs.GetInt("sfx")==1){
				sfxSource.PlayOneShot(sfxReady,1);
			}

			iTween.ScaleFrom (GameObject.Find ("txtBeginning").gameObject,
				iTween.Hash ("x", 0, "y", 0, "easeType", "easeOutElastic", "time", 0.5f));
		} else if(delayGantiKata==100){
			isikata = "GO !";
			if(PlayerPrefs.GetInt("sfx")==1){
				sfxSource.PlayOneShot(sfxGo,1);
			}

			iTween.ScaleTo(GameObject.Find ("txtBeginning").gameObject,
				iTween.Hash ("x", 3, "y", 3, "easeType", "easeOutElastic", "time", 0.5f));
			

		}else if(delayGantiKata==120){
			//matikan cvs_begin
			GameObject.Find("cvs_begin").GetComponent<Canvas>().enabled = false;

			// Setting this flag lets sc_board start its countdown and sc_bola accept drags.
			sc_board boardCS = GameObject.Find("cvs_board").GetComponent<sc_board>();
			boardCS.stat_start_game=true;
			GameObject.Find("cvs_ui").GetComponent<Canvas>().enabled = true;

		}
		GameObject.Find("txtBeginning").GetComponent<Text>().text = isikata;
	}
	/// <summary>
	/// Restarts the sequence from the beginning with the level text sliding in.
	/// </summary>
	public void reset_begin(){
		//hidupin lagi cvs_begin
		GetComponent<Canvas>().enabled = true;
		delayGantiKata = 0;

		isikata = "LEVEL "+ PlayerPrefs.GetInt("level_game");
		iTween.MoveFrom (GameObject.Find ("txtBeginning").gameObject,
			iTween.Hash ("x", 500, "easeType", "easeOutQuad", "time", 2.0f));
	}
}
