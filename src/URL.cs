/*
 * Returns store links for this app, for several other apps and a developer listing, and one
 * privacy policy page. Each store method starts from the Android link, replaces it with the iOS
 * link when Initializer.platformMode is iOS, and sets the Android link again when the mode is
 * Android, so any other mode keeps the Android default. Nothing is cached, and each call builds
 * its string from literals.
 */
using UnityEngine;

public class URL {

	/// <summary>
	/// This is the branching every store method here follows: the default and the Android branch
	/// hold the same link, so only iOS changes the result.
	/// </summary>
	public static string GetStoreURL()
	{
		string storeName = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatMysteriousHouse";
		// Editor and Auto fall through both checks and keep the Android default.
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			storeName = "https://itunes.apple.com/jp/app/-/id1440705182?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			storeName = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatMysteriousHouse";
		}
		// Returned as a plain string, and opening it is left to the caller.
		return storeName;
	}
	/// <summary>
	/// Links to a developer listing rather than a single app, one per store.
	/// </summary>
	public static string OtherAppURL(){
		string storeURL = "https://play.google.com/store/apps/developer?id=Pelvobex";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			storeURL = "https://itunes.apple.com/jp/developer/yuki-renrovel/id1366842081?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			storeURL = "https://play.google.com/store/apps/developer?id=Pelvobex";
		}
		return storeURL;
	}

	/// <summary>
	/// Same pattern as GetStoreURL, with this app's own pair of store links.
	/// </summary>
	public static string EscapeBakeryURL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeCatsBakery";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1435426893?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeCatsBakery";
		}
		return url;
	}

	/// <summary>
	/// The numbered HelpTheCat methods differ only in their two links, and each follows the
	/// iOS-or-Android-default pattern.
	/// </summary>
	public static string HelpTheCat4URL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPyramid";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1423408500?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPyramid";
		}
		return url;
	}

	public static string HelpTheCat3URL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatForest";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1414699512?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatForest";
		}
		return url;
	}

	public static string HelpTheCat2URL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPirate";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1410559618?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCatPirate";
		}
		return url;
	}

	public static string HelpTheCat1URL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCat";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1396907693?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCat";
		}
		return url;
	}

	public static string CatHouseURL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromSecretCatHouse";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1387701678?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromSecretCatHouse";
		}
		return url;
	}

	/// <summary>
	/// Same pattern again, with its own iOS and Android pair.
	/// </summary>
	public static string YandereURL(){
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromCrazyGirl2";
		if(Initializer.platformMode == Initializer.PlatformMode.iOS)
		{
			url = "https://itunes.apple.com/jp/app/-/id1366842082?mt=8";
		}
		else if(Initializer.platformMode == Initializer.PlatformMode.Android)
		{
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromCrazyGirl2";
		}
		return url;
	}

	/// <summary>
	/// The only method that ignores the platform, returning one fixed page for every mode.
	/// </summary>
	public static string PrivacyPolicyURL(){
		string url = "http://pelvobex.jp/privacy.html";
		return url;
	}
}
