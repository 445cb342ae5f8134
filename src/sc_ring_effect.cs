/*
 * Spawns effects as children of this object. The fire ring is created at most once until it is
 * removed, and statNyalaApi tracks whether it is lit. Explosions can stack, and each one is
 * destroyed after five seconds.
 */
using UnityEngine;

public class sc_ring_effect : MonoBehaviour {

	public Transform preFireRing;
	public Transform preExplosion;
	private Transform objFireRing;
	private Transform objExplosion;

	private bool statNyalaApi;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void nyalakan_api_ring ()
	{
		// Repeat calls while the ring is lit are ignored, so only one ring exists.
		if (!statNyalaApi) {
						objFireRing = Instantiate (preFireRing, this.transform.position, this.transform.rotation)as Transform;
						objFireRing.transform.parent = this.transform;
						statNyalaApi = true;
				}
	}
	public void nyalakan_ledakkan ()
	{
		objExplosion = Instantiate (preExplosion, this.transform.position, this.transform.rotation)as Transform;
		objExplosion.transform.parent = this.transform;
		Destroy (objExplosion.gameObject,5);
	}
	public void matikan_api_ring ()
	{
		
		// The flag is cleared only when a ring exists, which lets nyalakan_api_ring light it
		// again.
		if (objFireRing != null) {
						Destroy (objFireRing.gameObject);
						statNyalaApi = false;
				}

	}
}
