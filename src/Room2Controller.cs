/*
 * Runs the main view of room 2. Clicking a picture or object opens its close-up through
 * GameManager.ShowDetail, and the two boxes handle using the key and taking the statue.
 * ChangeImagesByFlag turns the saved progress flags into visible boxes and picture sprites from
 * atlasSprite1. It is rerun after every change, so the room always reflects the current flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Analytics;


public class Room2Controller : LayoutController
{
	private GameManager gameManager;
	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	#region LayoutController
	/// <summary>
	/// Layoutが有効になった際のデータロード等の初期化処理
	/// </summary>
	public override IEnumerator OnActiveLayout()
	{
		// Sends an analytics custom event each time this room becomes active.
		Analytics.CustomEvent("Room2");
		// Marks the game as being outside any close-up, unlike the detail views, which set this to
		// true.
		UserData.isDetail = false;
		// オブジェクト取得
		ObjectController.GetAllGameObject(gameObject);
		roomGO = ObjectController.ObjectGO;
		
		// コンポーネントの取得
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow("L");
		
		
		
		// クリックイベントの追加
		ClickEvent.SetOnClickEvent(roomGO["Crow"], () =>
		{
			gameManager.ShowDetail("PictureCrow");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Octopus"], () =>
		{
			gameManager.ShowDetail("PictureOctopus");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Grandmother"], () =>
		{
			gameManager.ShowDetail("PictureGrandmother");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Door"], () =>
		{
			gameManager.ShowDetail("PictureDoor");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["DropPlate"], () =>
		{
			gameManager.ShowDetail("DropPlate");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Sofa"], () =>
		{
			gameManager.ShowDetail("Sofa");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Box1"], () =>
		{
			UseItemKey();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Box2"], () =>
		{
			GetItemStatue();
		}, false);

		
		ChangeImagesByFlag();
		
		yield return null;
	}
	
	
	
	/// <summary>
	/// フラグを読み取り、画像を書き換える処理
	/// </summary>
	private void ChangeImagesByFlag()
	{
		// The boxes advance in order. With both flags set, Box2 is switched on and then straight
		// off again, leaving Box3 visible.
		if (UserData.GetFlag("UseItemKey"))
		{
			roomGO["Box1"].SetActive(false);
			roomGO["Box2"].SetActive(true);
		}
		if (UserData.GetFlag("GetItemStatue"))
		{
			roomGO["Box2"].SetActive(false);
			roomGO["Box3"].SetActive(true);
		}
		// Later checks overwrite earlier sprites. With UseItemJewel and CrowMove both set, the
		// crow ends on PictureCrow3, and the octopus and grandmother move on to version 3 when
		// their own flags are set.
		if (UserData.GetFlag("UseItemJewel"))
		{
			roomGO["Crow"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureCrow2");
			roomGO["Grandmother"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureGrandmother2");
			roomGO["Octopus"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureOctopus2");
		}
		if (UserData.GetFlag("UseItemVase"))
		{
			roomGO["Octopus"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureOctopus3");
		}
		if (UserData.GetFlag("UseItemDriver_Plate"))
		{
			roomGO["PlateCrow"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PlateCrow2");
			roomGO["DropPlate"].SetActive(true);
		}
		if (UserData.GetFlag("CrowMove"))
		{
			roomGO["Crow"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureCrow3");
		}
		if (UserData.GetFlag("UseItemLamp"))
		{
			roomGO["Grandmother"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureGrandmother3");
		}
		if (UserData.GetFlag("UseItemPoster"))
		{
			roomGO["Door"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite("Room2_PictureDoor3");
		}
	}
	#endregion
	
	/// <summary>
	/// アイテムキーを使用
	/// </summary>
	private void UseItemKey()
	{
		// The box only opens with item 1. Otherwise a hint text is shown.
		if (UserData.selectedItem != 1)
		{
			gameManager.ShowTapText("UseItemKeyBefore");
			return;
		}

		gameManager.UseItem();
		UserData.SetFlag("UseItemKey", true);

		Sound.PlaySE("key_open");

		ChangeImagesByFlag();
	}



	/// <summary>
	/// 木の立像を取る
	/// </summary>
	public void GetItemStatue()
	{
		// Adds item 2. Box2, its trigger, is visible only after the key has been used, and it is
		// replaced by Box3 once this flag is set.
		gameManager.GetItem(2);
		UserData.SetFlag("GetItemStatue", true);
		gameManager.ShowTapText("GetItemStatue");
		ChangeImagesByFlag();
	}
	

}
