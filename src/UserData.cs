/*
 * Keeps game state in two ways: static fields that last only while the app runs, and PlayerPrefs
 * entries for anything that must persist, such as progress flags, bag contents, play count, review
 * opt-out and saved puzzle answers. Booleans are stored as the ints 1 and 0 through GetBool and
 * SetBool. Every key is a fixed prefix plus the caller's arguments, so the distinct prefixes keep
 * each puzzle's saved answers apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserData : MonoBehaviour {

	public static int nowRoomNumber = 0;

	public static int selectedItem = 0;

	public static bool isDetail = false;

	//フラグを取得 達成ならtrue
	public static bool GetFlag(string progress)
	{
		// The key is progress itself, so flags share one namespace with every other PlayerPrefs key.
		return GetBool(progress,false);
	}

	//フラグを書き込む 達成ならtrue
	public static void SetFlag(string progress,bool flag = true)
	{
		SetBool (progress, flag);
	}

	//キーで指定された値（ｉｎｔ型）を、引数で指定された変数に格納する
	public static int GetInt(string name)
	{
		// PlayerPrefs.GetInt without a default returns 0 for a missing key, so an unsaved value
		// and a stored 0 look the same.
		return PlayerPrefs.GetInt (name);
	}

	//キーで指定された変数（number）に値（int型）を格納する
	public static void SetInt(string name, int number)
	{
		PlayerPrefs.SetInt(name, number);
	}

	//キーで指定された値（ｉｎｔ型）を、引数で指定された変数に格納する
	public static int GetItemNumber(int itemBagNumber)
	{
		// The key is "Item" plus the bag slot, so slot 3 reads "Item3"; a slot never written reads
		// as 0.
		return PlayerPrefs.GetInt ("Item" + itemBagNumber);
	}


	//キーで指定された変数（number）に値（int型）を格納する
	public static void SetItemNumber(int itemBagNumber, int itemNumber)
	{
		PlayerPrefs.SetInt ("Item"+itemBagNumber, itemNumber);                             
	}

	//起動回数を取得
	public static int GetPlayCount()
	{
		return PlayerPrefs.GetInt ("PlayCount");
	}

	//起動回数を+1する
	public static void SetPlayCount()
	{
		// Read-then-write increment, so a count of 4 becomes 5; like every setter here, it leaves
		// the on-disk write to PlayerPrefs.Save or to app quit.
		PlayerPrefs.SetInt("PlayCount",GetPlayCount() + 1);
	}
	//レビューの通知を受け取るか 受け取る＝Trueを返却
	public static bool IsGetNoReviewPopup()
	{
		return GetBool ("GetNoReviewPopup",false);
	}
	//レビューの通知を受け取るか Trueで通知受け取らず
	public static void SetGetNoReviewPopup(bool flag = true)
	{
		SetBool ("GetNoReviewPopup",flag);
	}

	//本棚クエスト回答の取得
	public static int GetBookShelfQuestAnswer(int number)
	{
		return PlayerPrefs.GetInt ("BookShelfQuestNumber"+number);
	}
	//本棚クエスト回答の登録
	public static void SetBookShelfQuestAnswer(int number,int count)
	{
		PlayerPrefs.SetInt ("BookShelfQuestNumber" + number,count);
	}
	//ペイントナイフゲット演出を見ているか Trueで見ているのでゲット演出スキップ
	public static bool GetWallQuestAnswer(int number)
	{
		return GetBool ("WallQuestAnswer"+number,false);
	}
	//ペイントナイフゲット演出を見ているか Trueで見ているのでゲット演出スキップ
	public static void SetWallQuestAnswer(int number, bool flag)
	{
		SetBool ("WallQuestAnswer"+number,flag);
	}
	//入手した木箱クエスト解答の取得
	public static int GetWoodBoxQuestAnswer(string type,int number)
	{
		// type and number are joined directly, so type "L" with 2 gives the key
		// "WoodBoxQuestNumber_L2".
		return PlayerPrefs.GetInt ("WoodBoxQuestNumber_"+type+number);
	}
	//入手した木箱クエスト解答の登録
	public static void SetWoodBoxQuestAnswer(string type,int number,int count)
	{
		PlayerPrefs.SetInt ("WoodBoxQuestNumber_" + type+number,count);
	}
	//入手した小箱クエスト解答の取得
	public static int GetSmallBoxQuestAnswer(int number)
	{
		return PlayerPrefs.GetInt ("SmallBoxQuestNumber"+number);
	}
	//入手した小箱クエスト解答の登録
	public static void SetSmallBoxQuestAnswer(int number,int count)
	{
		PlayerPrefs.SetInt ("SmallBoxQuestNumber" + number,count);
	}
	//checkCaseのクエスト解答の取得
	public static int GetCaseQuestAnswer(int number)
	{
		return PlayerPrefs.GetInt ("CaseQuestNumber"+number);
	}
	//checkCaseのクエスト解答の登録
	public static void SetCaseQuestAnswer(int number,int count)
	{
		PlayerPrefs.SetInt ("CaseQuestNumber" + number,count);
	}
	//クエスト9の解答の取得
	public static int GetSafeQuestAnswer(int number)
	{
		return PlayerPrefs.GetInt ("SafeQuestNumber"+number);
	}
	//クエスト9の解答の登録
	public static void SetSafeQuestAnswer(int number,int count)
	{
		PlayerPrefs.SetInt ("SafeQuestNumber" + number,count);
	}











	//ブール値をPlayerPrefs.GetIntで扱う
	private static	bool GetBool(string key, bool defaultValue)
	{
		// A missing key returns the default encoded as 1 or 0; only exactly 1 reads as true, so
		// any other stored int is false.
		int value = PlayerPrefs.GetInt(key, (defaultValue) ? 1 : 0);
		return value == 1;
	}
	//ブール値をPlayerPrefs.SetIntで扱う
	private static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

}
