/*
 * Writes the saved grass total, 0 when none is saved, into the active GrassCount text, and shows
 * or hides the grass panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenGrassCounterPanel : MonoBehaviour {

	[SerializeField]
	private GameObject GrassCounterPanel;

	public void UpdateGrassCount ()
	{
		GameObject.Find("GrassCount").GetComponent<Text>().text = PlayerPrefs.GetInt("GrassCounter").ToString();
	}

	public void GrassPanel (bool status)
	{
		GrassCounterPanel.SetActive(status);
	}
}
