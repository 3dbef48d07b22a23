/*
 * Reports game over through the Main Camera's GameController when the plane touches water or
 * collides with anything but a road, using code 2 for runway contacts and 3 otherwise.
 */
using UnityEngine;

public class planeCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {

        if (col.gameObject.CompareTag("water")) {
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(3);
            Debug.Log("water tag: game over now");
        }
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("coll");
        // Road contacts only log; the checks run in order, so any other collider falls through to
        // code 3.
        if (col.collider.CompareTag("road"))
        {
            Debug.Log("its ok");
        }
        else if (col.collider.CompareTag("runway"))
        {
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(2);

        }
        else {
            Debug.Log("game over");
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(3);
           

        }
    }
}
