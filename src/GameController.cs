/*
 * Turns the car controls object on or off and shows the won or failed panel; Engine.Load assigns
 * all three objects, and the tests check which panel is shown.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public GameObject carControls;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;

	public void disableCarControl()
	{
		carControls.SetActive (false);
	}

	public void enableCarControl()
	{
		carControls.SetActive (true);
	}

	// 2 ends the round as won, 3 as failed.
	public void GameOverMessage(int result)
	{
		// Any other value changes nothing.
		if (result == 2) {
			levelCompletePanel.SetActive (true);
			Debug.Log ("level complete");
		} else if (result == 3) {
			levelFailedPanel.SetActive (true);
			Debug.Log ("level failed");
		}
	}
}
