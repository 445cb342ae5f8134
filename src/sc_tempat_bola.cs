using UnityEngine;

public class sc_tempat_bola : MonoBehaviour {
	
	public Transform preBola;
	
	private Vector3 posAwal;
	
	public Transform[] prePlayer;
	private Vector3 posPlayer;
	private Quaternion rotPlayer = Quaternion.identity;
	private Transform contPlayer ;
	
	private int nomorBola;

	private int noplayer = 1;
	
	
	// Use this for initialization
	void Start () {
		// Local spawn point for each new ball, turned into world space with TransformPoint.
		posAwal.x = -0.8f;
		posAwal.y = -1f;
		posAwal.z = 0f;
		buatBolaBaru();

		noplayer = PlayerPrefs.GetInt("char");
		posPlayer = new Vector3 (0, -9.7f, 0);
		// The player stands unrotated; the index comes from "char", saved by the character screen.
		contPlayer = Instantiate (prePlayer [noplayer], this.transform.TransformPoint (posPlayer), rotPlayer) as Transform;
		contPlayer.transform.parent = this.transform;
		contPlayer.rotation = rotPlayer;
		contPlayer.name = "basket_player";

	}

	
	public void buatBolaBaru () {
		// Every ball is a fresh copy of the prefab in preBola.
		Transform bola = Instantiate(preBola,transform.TransformPoint(posAwal),transform.rotation) as Transform;
		bola.transform.parent = transform;
		// The counter makes each ball name unique: bola_copy0, bola_copy1, and so on.
		bola.name = "bola_copy"+nomorBola;
		nomorBola++;
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
