/*
 * Requests game over code 2 on a parking trigger and code 3 on water, both from the Main Camera's
 * GameController.
 */
using UnityEngine;

public class truckCollsion : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        if (col.gameObject.CompareTag("parking"))
        {
            Debug.Log("paring tag");
            // Being kinematic stops physics from moving the truck any further after it parks.
            gameObject.GetComponent<Rigidbody>().isKinematic = true ;
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);

        }
        if (col.gameObject.CompareTag("water"))
        {
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(3);

        }

    }
}
