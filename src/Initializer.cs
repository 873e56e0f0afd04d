/*
 * Runs one-time app setup from Start, guarded by the static isInitialized flag. It resets the time
 * scale, records the device language for the lookup tables and starts push notifications through
 * OneSignal. It then creates the scene-persistent ad, video and black-out objects, initializes
 * Sound and finally destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Initializer : MonoBehaviour
{
	/// <summary>端末の使用言語</summary>
	public static string language;
	public enum PlatformMode
	{
		/// <summary>自動検出</summary>
		Auto,
		/// <summary>Unity上</summary>
		Editor,
		/// <summary>Android</summary>
		Android,
		/// <summary>iOS</summary>
		iOS,
	}
	public static bool isInitialized = false;
	private static PlatformMode _platformMode;

	void Start()
	{




		// isInitialized is static, so it survives scene loads and any later instance skips the
		// setup.
		if (isInitialized) { return; }
		Time.timeScale = 1;
		// Stores the SystemLanguage enum name, such as "Japanese", which the hint and item tables
		// compare against.
		language = Application.systemLanguage.ToString ();

		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null)
			.HandleNotificationOpened(HandleNotificationOpened)
			.EndInit();
		OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

		//このスクリプトが実行されたかどうかの光子
		isInitialized = true;

		//広告初期化
		var adController = new GameObject ("AdController");
		adController.AddComponent<AdController> ();
		DontDestroyOnLoad (adController);

		var videoScript = new GameObject ("VideoScript");
		videoScript.AddComponent<VideoScript> ();
		DontDestroyOnLoad (videoScript);

		//画面スライドの黒背景初期化
		var blackOut = Instantiate (Resources.Load ("Prefabs/BlackOut")) as GameObject;
		DontDestroyOnLoad (blackOut);
		Sound.Initialize ();

		//このオブージェクトは削除する
		Destroy (gameObject);
	}

	/// <summary>現在のプラットフォーム</summary>
	public static PlatformMode platformMode { 
		get {
			return PlatformMode.Android;
		} 
		set {
			_platformMode = value;
		}
	}

	static OneSignal.NotificationOpened ec;

	private static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
	}

}
