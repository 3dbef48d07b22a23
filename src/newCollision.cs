/*
 * On entering a cage trigger, advances the door counter shared through animalManager and acts on
 * its value; entering water requests game over code 3 from the Main Camera's GameController.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class newCollision : MonoBehaviour {

    public GameObject animal;
    public GameObject newAnimal;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("cage")) {
            if (animalManager.doorCounter == 0)
            {
                animal.SetActive(true);
                newAnimal.SetActive(true);
                // Deactivating here does not end this call, so the counter still reaches 1 below
                // and the camera retargets in the same contact.
                gameObject.SetActive(false);
            }
            animalManager.doorCounter++;
            if (animalManager.doorCounter == 1) {
                GameObject.Find("FreeLookCameraRig").GetComponent<FreeLookCam>().setTarget(newAnimal.transform);
            }
            if (animalManager.doorCounter == 2) {
                gameObject.SetActive(false);
            }
        }
        if (col.gameObject.CompareTag("water"))
        {
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(3);

        }
    }
}
