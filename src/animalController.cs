/*
 * Maps the walk button to animations: while no animal is caged (doorCounter 0) the first animal
 * plays Walk on press and Idle on release, and afterwards the second animal does.
 */
using UnityEngine;

public class animalController : MonoBehaviour {

	public GameObject anim1;
	public GameObject anim2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void onWalkButtonDown()
	{
		if (animalManager.doorCounter == 0) {
			anim1.GetComponent<Animation>().Play ("Walk");
		} else {
			anim2.GetComponent<Animation>().Play ("Walk");
		}

	}
	public void onWalkButtonUp()
	{
		if (animalManager.doorCounter == 0) {
			anim1.GetComponent<Animation>().Play ("Idle");
		} else {
			anim2.GetComponent<Animation>().Play ("Idle");
		}
	}

}
