/*
 * Shows a reminder panel when level 1 loads, either an upgrade nudge or a rating request, and
 * routes its button to the matching action. The scheduled check reads saved PlayerPrefs values, a
 * coroutine fills the text and stores ReminderNumber, and OpenWindow or CloseReminder later act on
 * that number and reset it to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class Reminder : MonoBehaviour {

	[SerializeField]
	private GameObject ReminderPanel;

	[SerializeField]
	private Text ReminderText;

	[SerializeField]
	private OpenCharacter OpenCharacter;

	/// <summary>
	/// 1 means rating reminder, 2 means upgrade reminder, and 0 makes OpenWindow do nothing.
	/// </summary>
	private int ReminderNumber;

	[SerializeField]
	private string rateUsReminderText = "Like Us to get Grass Stack for Free :)"; 

	[SerializeField]
	private string grassCounterReminderText = "You have enough grass to Upgrade your Roco :)"; 
	
	/// <summary>
	/// Static, so it keeps counting level 1 loads across scene loads.
	/// </summary>
	public static int counter = 0;

	void OnLevelWasLoaded(int level) {
		if (level == 1)
		{
			// Counts 0, 5 and 10 run the upgrade check, and counts 1, 6 and 11 run the rating
			// check; counts 2 to 4 show nothing.
			if (counter == 0 || counter % 5 == 0)
			{
				Invoke("GrassCounterReminder", 0.02f);
			}
			else  if (counter % 5 == 1)
			{
				Invoke("RateUsReminder", 0.02f);
			}
			counter++;
		}

	}

	void RateUsReminder ()
	{
		if (PlayerPrefs.GetInt("RatingSuccess") == 0)
		{
			StartCoroutine(ReminderFunction(rateUsReminderText, 1));
		}
	}

	
	void GrassCounterReminder()
	{
		// True when the saved grass count is above the threshold paired with any character whose
		// key is still 0, for example 600 grass with Player1 at 0.
		if ((PlayerPrefs.GetInt("GrassCounter") > 500 && PlayerPrefs.GetInt("Player1") == 0) || 
		    (PlayerPrefs.GetInt("GrassCounter") > 7000 && PlayerPrefs.GetInt("Player2") == 0) ||
		    (PlayerPrefs.GetInt("GrassCounter") > 3000 && PlayerPrefs.GetInt("Player3") == 0) ||
		    (PlayerPrefs.GetInt("GrassCounter") > 8000 && PlayerPrefs.GetInt("Player4") == 0) ||
		    (PlayerPrefs.GetInt("GrassCounter") > 10000 && PlayerPrefs.GetInt("Player5") == 0) ||
		    (PlayerPrefs.GetInt("GrassCounter") > 9000 && PlayerPrefs.GetInt("Player6") == 0) ||
		    (PlayerPrefs.GetInt("GrassCounter") > 5000 && PlayerPrefs.GetInt("Player7") == 0) ||
		    (PlayerPrefs.GetInt("GrassCounter") > 1500 && PlayerPrefs.GetInt("Player8") == 0))
		{
			StartCoroutine(ReminderFunction(grassCounterReminderText,2));
		}
	}

	public void ReminderFunction(string text)
	{
		StartCoroutine(TimedReminderText(text));
	}

	IEnumerator TimedReminderText (string text)
	{
		ReminderText.text = text;
		// A click during the 5 seconds does nothing, because the number is reset to 0 here.
		ReminderNumber = 0;
		ReminderPanel.SetActive(true);
		yield return new WaitForSeconds(5f);
		ReminderPanel.SetActive(false);
	}

	IEnumerator ReminderFunction(string text, int reminderNumber)
	{	
		// Passing false shows the panel and, in the MenuInit scene, switches the current screen
		// display off.
		ReminderEffects(false);
		ReminderNumber = reminderNumber;
		ReminderText.text = text;
		yield return null;
	}


	public void OpenWindow ()
	{
		if (ReminderNumber == 1)
		{
			RateUs();
			ReminderEffects(true);

		}
		else if (ReminderNumber == 2)
		{
			OpenCharcaterPanel();

		}

		ReminderNumber = 0;
	}

	void RateUs ()
	{
		PlayerPrefs.SetInt("RatingSuccess",1);
		PlayerPrefs.SetInt("GrassCounter", PlayerPrefs.GetInt("GrassCounter") + 500);
		GameObject.Find("ShareCanvas").GetComponent<OpenGrassCounterPanel>().UpdateGrassCount();
		// Saved before the store link opens, so the rating flag and the 500 bonus grass are
		// written even if the app loses focus.
		PlayerPrefs.Save();
		
		Application.OpenURL("market://details?id=com.ZensaRo.MiniRoco");
		
	}

	void OpenCharcaterPanel()
	{
		GetComponent<CharacterIAP>().ActiveCharacterPanel(true);
		GetComponent<OpenGrassCounterPanel>().GrassPanel(true);
		ReminderPanel.SetActive(false);
	}

	public void CloseReminder ()
	{
		ReminderEffects(true);
		ReminderNumber = 0;
	}


	void ReminderEffects (bool Status)
	{
		if (SceneManager.GetActiveScene().name == "MenuInit")
		{
			GameObject.Find("Main Camera").GetComponent<CurrentScreenStatus>().CurrentScreenDisplay(Status);
		}
		ReminderPanel.SetActive(!Status);
	}
}
