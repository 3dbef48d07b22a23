/*
 * Polls the static doorCounter, which animal collisions raise, to sequence the level. In truck
 * mode it closes the first door and shows the second animal at 1, then closes the second door and
 * gives control back to the vehicle at 2. In plane mode it swaps the old plane for the loaded one
 * at 2.
 */
using UnityEngine;

public class animalManager : MonoBehaviour {

	[Header("Animal Truck Setting")]
	public GameObject backBody;
	public GameObject frontBody;
	public GameObject animal;
	public GameObject animalControllerUi;
	public GameObject door1;
	public GameObject door2;
	public GameObject backdoor1;
	public GameObject backdoor2;
	public GameObject animalCamera;
	Animation anim;
	bool isAnim1;
	bool isAnim2;
	private Rigidbody rb;
	/// <summary>
	/// Static, so every script shares one count, and Start resets it to 0 so a reloaded scene
	/// starts over.
	/// </summary>
	public static int doorCounter;


	public bool isPlane;

	[Header("Animal Plane Setting")]
	public GameObject Oldplane;
	public GameObject animControllers;
	public GameObject newPlane;
	public GameObject planeControls;
	public GameObject planeCameras;
	public GameObject mapCamera;
	// Use this for initialization
	void Start () {
		isAnim1 = false;
		isAnim2 = false;
		doorCounter = 0;
		if (!isPlane) 
		{
			anim = GameObject.Find ("finalTruck").GetComponent<Animation> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!isPlane) 
		{
			if (doorCounter==1) 
			{
				//PLayAnimation to close the first door
				if (!isAnim1) 
				{
					anim.Play ("door1Close");
					anim.Blend("door2open");
					isAnim1 = true;
					Debug.Log ("animation");
				}	
				animal.SetActive (true);
			}
			if (doorCounter == 2) 
			{
				if (!isAnim2) 
				{
					anim.Play ("door2Close");
					animalControllerUi.SetActive (false);
					animalCamera.SetActive (false);
					GameObject.Find ("Main Camera").GetComponent<Camera> ().enabled = true;
					isAnim2 = true;
				}
				GameObject.Find ("Main Camera").GetComponent<GameController>().enableCarControl();
			}
		} 
		else 
		{
			Debug.Log ("in plane log");
			Debug.Log ("counter plane = "+ doorCounter);
			if (doorCounter == 2) 
			{
					Oldplane.SetActive(false);
					animControllers.SetActive(false);
					newPlane.SetActive(true);
					planeCameras.SetActive(true);
					planeControls.SetActive(true);
					mapCamera.SetActive(true);
			}
		}
	}
}
