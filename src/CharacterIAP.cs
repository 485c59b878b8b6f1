/*
 * Shows or hides the character panel set in the scene, according to the flag passed.
 */
using UnityEngine;

public class CharacterIAP : MonoBehaviour {

	[SerializeField]
	private GameObject CharacterPanel;

	public void ActiveCharacterPanel (bool status)
	{
		CharacterPanel.SetActive(status);
	}
}
