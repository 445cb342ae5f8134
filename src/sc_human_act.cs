/*
 * Drives the character's Animator. anim_shoot stores the ball's name and sets a flag; Update then
 * waits until the Animator is moving into grab_and_shoot, clears the flag and calls shoot_ball on
 * that ball, so the throw lines up with the animation. Outside the gameplay scene the character
 * plays a slow idle. The win and lose methods set a flag and a random style of 1 to 3, since the
 * upper bound is exclusive. While either flag is set, Update hides the placeholder ball every
 * frame.
 */
using UnityEngine;

public class sc_human_act : MonoBehaviour {

	private Animator anim;
	public bool statShootBall;
    private string objBola;

    void Awake()
    {
        anim = GetComponent<Animator>();
	}

	void Start(){
		if(Application.loadedLevelName=="gameplay"){
			anim.SetBool("stat_menu_utama",false);
		} else {
			anim.SetBool("stat_menu_utama",true);
			anim.SetInteger("char_jk",1);
			anim.speed = 0.2f;
		}
	}

	public void anim_shoot(string obj){
        objBola = obj;
		anim.SetBool("anim_shoot",true);
	}

	public void anim_dribble(){

	}

	public void anim_idle(int jk){
		anim.SetBool("stat_menu_utama",true);
		anim.SetInteger("char_jk",jk);
		anim.speed = 0.2f;
	}
	

	// Update is called once per frame
	void Update () {
		if(anim.GetBool("anim_shoot")==true){
			//cek animation transition
			
			if(anim.GetNextAnimatorStateInfo(0).IsName("grab_and_shoot")) {
				// The flag is cleared in the same frame, so shoot_ball is sent once per shot.
				if(anim.IsInTransition(0)){
					anim.SetBool("anim_shoot",false);
					statShootBall = true;
					GameObject.Find(objBola).SendMessage("shoot_ball");
				}
			}
		}

		if(anim.GetBool("stat_win")==true){
			GameObject.Find("ball_temp_physic").GetComponent<MeshRenderer>().enabled = false;
		}
		if(anim.GetBool("stat_lose")==true){
			GameObject.Find("ball_temp_physic").GetComponent<MeshRenderer>().enabled = false;
		}
	}

	public void char_animasi_menang(){
		int randk = Random.Range(1,4);
		Debug.Log("Animasi Menang : "+randk);
		anim.SetBool("stat_win",true);
		anim.SetInteger("rand_style",randk);
		anim.speed = 0.3f;
	}

	public void char_animasi_kalah(){
		int randk = Random.Range(1,4);
		Debug.Log("Animasi Kalah : "+randk);
		anim.SetBool("stat_lose",true);
		anim.SetInteger("rand_style",randk);
		anim.speed = 0.3f;
	}
}
