using UnityEngine;

public class CurrentScreenStatus : MonoBehaviour {

	[SerializeField]
	private GameObject RegularScreen;

	// true shows the regular screen (the menu's own buttons), false hides it behind a panel.
	public void CurrentScreenDisplay (bool status)
	{
		RegularScreen.SetActive(status);
	}
}
