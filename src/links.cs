/*
 * Picks store links for rating and more-games buttons from the inspector-chosen plate_form and
 * publishes them through static fields that other code can read. Awake sets them before any Start
 * runs, and Start sets them again. On the iPhone player, both methods overwrite that choice with
 * app-store links built from ios_rate_app and ios_more_app.
 */
using UnityEngine;

public class links : MonoBehaviour {
	public enum game_for {
		android = 0,
		amazon = 1
	}
	
	/// <summary>
	/// Set in the inspector; any value other than android takes the amazon links.
	/// </summary>
	public game_for plate_form;
	private string android_app_link = "https://play.google.com/store/apps/details?id=com.example.shooter";
	private string android_more_games = "https://play.google.com/store/apps/dev?id=0000000000000000000";
	
	
	public static string rate_us_link = string.Empty;
	public static string more_games_link = string.Empty;
	public static string more_games_link1 = "https://play.google.com/store/apps/dev?id=0000000000000000000";
	
	public static string privacy_link = "https://sites.google.com/view/examplegames/home";
	
	
	public static string fb_link = "https://www.facebook.com/ExampleGames/";

	public string ios_rate_app = "YOUR_IOS_APP_ID";
	public string ios_more_app = "YOUR_IOS_APP_ID";
	
	private string amazon_app_link = "amzn://apps/android?p=com.example.shooter";
	private string amazon_more_games = "amzn://apps/android?p=com.example.shooter&showAll=1";


	void Awake()
	{
		if (plate_form == game_for.android) 
		{
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
			more_games_link1 = android_more_games;
		}
		else
		{
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
		// Checked after the store choice, so the iPhone player overrides it whatever plate_form
		// says.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			rate_us_link = "itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
			more_games_link1 = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}

	}
	
	void Start () 
	{

		// Unlike Awake, the android branch here leaves more_games_link1 as Awake set it.
		if (plate_form == game_for.android) 
		{
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
			
		}
		else
		{
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			rate_us_link = "itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
			more_games_link1 = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}
	}
}
