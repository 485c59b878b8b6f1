using UnityEngine;
using UnityEngine.SceneManagement;
public class BackButtonMenu : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is the Android back key, so pressing back anywhere this runs returns to the
			// "menu" scene.
			SceneManager.LoadScene("menu");
		}
	}
}
