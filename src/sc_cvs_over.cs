/*
 * Buttons on the ending panels. retry_game restarts at level 1 with score 0, while next_level
 * saves the board's current score and the next level so that sc_board.Start reads them back after
 * the scene reloads.
 */
using UnityEngine;

public class sc_cvs_over : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void retry_game(){
		PlayerPrefs.SetInt("score_game",0);
		PlayerPrefs.SetInt("level_game",1);

		Application.LoadLevel("gameplay");
	}
	
	public void return_to_menu(){
		Debug.Log("Back to main menu - dari sc_cvs_over");
		Application.LoadLevel("Menuutama");
	}
	
	public void next_level(){
		int levelku = PlayerPrefs.GetInt("level_game");
		levelku = levelku + 1;

		// Read from the live board before the scene reloads, so the score carries into the next
		// level.
		int scoreterakhir = GameObject.Find("cvs_board").GetComponent<sc_board>().score_game;
		Debug.Log("Last Score : "+scoreterakhir);

		PlayerPrefs.SetInt("score_game",scoreterakhir);
		PlayerPrefs.SetInt("level_game",levelku);


		Application.LoadLevel("gameplay");
	}
}
