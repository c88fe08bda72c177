/*
 * Sprays water: after Shower_Start, a miniwater copy is spawned under parrent at a random x within
 * 0.4 of boxshower, starting after 0.25 seconds.
 */
using UnityEngine;

public class shower : MonoBehaviour {
	public GameObject miniwater;
	public GameObject boxshower;
	public Transform parrent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Shower_Start(){
		InvokeRepeating ("LaunchProjectile", 0.25f, 0.005f);
	}

	public void CancelInvoke(){
		// Stops only the spray; other invokes keep running.
		CancelInvoke ("LaunchProjectile");
	}

	void LaunchProjectile(){
		float posnew = Random.Range (boxshower.transform.position.x - 0.4f, boxshower.transform.position.x + 0.4f);
		GameObject miniwater1 =  Instantiate(miniwater,new Vector2(posnew,boxshower.transform.position.y),transform.rotation);
		miniwater1.transform.SetParent (parrent);
	}
}
