/*
 * Opens prefilled Facebook feed and Twitter tweet pages through Application.OpenURL, using score
 * text when a score is set, and shows or hides a share panel. The panel is found by name in Awake
 * and hidden in Start. Toggling it also flips the Main Camera's screen display the opposite way.
 */
using UnityEngine;

public class Share : MonoBehaviour {
	const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	const string TWEET_LANGUAGE = "en";


	[SerializeField]
	private GameObject sharePanel;

	public string score;
	public string level;
	
	/// <summary>
	/// GameObject.Find only returns active objects, so the panel must be found here, before Start
	/// deactivates it.
	/// </summary>
	void Awake()
	{
		sharePanel = GameObject.Find("SharePanel");
	}
	
	void Start () {
		
		sharePanel.SetActive(false);
	}
	
	
	public void ActiveSharePanel(bool displayStatus)
	{
		sharePanel.SetActive(displayStatus);
		
		if(GameObject.Find("Main Camera").GetComponent<CurrentScreenStatus>()!=null)
		{
			// Passing true shows the panel and turns the screen display off, and passing false
			// does the reverse.
			GameObject.Find("Main Camera").GetComponent<CurrentScreenStatus>().CurrentScreenDisplay(!displayStatus);
		}
	}
	
	
	public void ShareFacebook () {
		if (score.Length > 0)
		{
			ShareToFacebook("http://www.platformer.example",
			                "Can You Beat This Score?",
			                "Mini Roco Game",
			                "I collected " + score + " lucky grass on #MiniRoco Level " + level + ". I heard Roco loves grass.",
			                "http://www.platformer.example/images/screenshot2.jpg",
			                "http://www.facebook.com/");
		}
		else
		{
			ShareToFacebook("http://www.platformer.example",
			                "A Must Have Platformer Game",
			                "Mini Roco Game",
			                "Conquer the world with Roco. Set on a beautiful landscape with elements like windmills, fences, spikes, lava are sure to sharpen your mind as you help Roco reach the finish line.",
			                "http://www.platformer.example/images/screenshot2.jpg",
			                "http://www.facebook.com/");
		}
	}
	
	private static void ShareToFacebook (string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter,string redirectParameter)
	{
		// Each value is URL-escaped so that spaces, '#' and '&' in the text don't break the query
		// string.
		Application.OpenURL(FACEBOOK_URL +
		                    "?app_id=" + FACEBOOK_APP_ID +
		                    "&link=" + WWW.EscapeURL(linkParameter) + 
		                    "&name=" + WWW.EscapeURL(nameParameter) + 
		                    "&caption=" + WWW.EscapeURL(captionParameter) + 
		                    "&description=" + WWW.EscapeURL(descriptionParameter) + 
		                    "&picture=" + WWW.EscapeURL(pictureParameter) + 
		                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
	}
	
	
	
	public void ShareTwitter () {
		
		// Uses the same score rule as ShareFacebook, but the message and link are sent as the
		// tweet's text and url parameters.
		if (score.Length > 0)
		{
			ShareToTwitter("I collected " + score + " lucky grass on #MiniRoco Level " + level +". I heard Roco loves grass.",
			               "http://www.platformer.example");
		}
		else
		{
			ShareToTwitter("Conquer the world with Roco. A fun game that is surely going to keep you entertained as you help #MiniRoco reach the finish line.",
			               "http://www.platformer.example");
		}
	}
	
	private static void ShareToTwitter (string text, string url)
	{
		Application.OpenURL(TWITTER_ADDRESS +
		                    "?text=" + WWW.EscapeURL(text) +
		                    "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE) +
		                    "&url=" + WWW.EscapeURL(url));
	}
	
	public void CloseSharePanel()
	{
		ActiveSharePanel(false);
	}
}
