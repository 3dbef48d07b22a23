/*
 * Drives one animal's loading. When the animal enters a cage trigger, it is swapped for a static
 * copy and raises the shared animalManager.doorCounter, which animalManager and animalController
 * read to choose the next step. Touching water ends the game.
 */
using UnityEngine;

public class animalCollision : MonoBehaviour {
	public GameObject cageCollider;
	public GameObject dummyAnimal;
	public GameObject nextAnimal;
	public AudioSource animSoundSource;
	public AudioClip animSoundss;
	private Rigidbody rb;
	void Start () {

		GameObject.Find ("Main Camera").GetComponent<GameController>().disableCarControl();
		animSoundSource.PlayOneShot (animSoundss);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		Debug.Log ("Animal trigger");
		if (col.gameObject.CompareTag ("cage")) {
			gameObject.SetActive(false);
			dummyAnimal.SetActive(true);
			animalManager.doorCounter++;
			if (animalManager.doorCounter==1)
			{
					// Only the first loaded animal moves the orbit camera onto the second animal.
					GameObject.Find("FreeLookCameraRig").GetComponent<UnityStandardAssets.Cameras.FreeLookCam>().setTarget(nextAnimal.transform);
			}

			Debug.Log ("Animal trigger enter");
		} 
		if (col.gameObject.CompareTag ("water")) {
			GameObject.Find ("Main Camera").GetComponent<GameController>().GameOverMessage(3); 
			Debug.Log ("game Over");
		}
	}

	public void nextbutton()
	{
		Application.LoadLevel (2);
	}
}
