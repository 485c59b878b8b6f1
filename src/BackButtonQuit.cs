using UnityEngine;

public class BackButtonQuit : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape maps to the Android back key; quitting is ignored in the editor.
			Application.Quit();
		}
	}
}
