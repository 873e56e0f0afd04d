/*
 * Runs the door picture close-up. Clicking its base with item 18 selected uses that item and sets
 * flags. ChangeImagesByFlag then reveals the stairs, both right away and on every later
 * activation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailPictureDoorController : LayoutController
{
	private GameManager gameManager;
	private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	#region LayoutController
	/// <summary>
	/// Layoutが有効になった際のデータロード等の初期化処理
	/// </summary>
	public override IEnumerator OnActiveLayout()
	{
		UserData.isDetail = true;
		// オブジェクト取得
		ObjectController.GetAllGameObject(gameObject);
		roomGO = ObjectController.ObjectGO;
		ObjectController.HideDictionary();
		
		// コンポーネントの取得
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		gameManager.SetArrow("");
		
		// クリックイベントの追加
		ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
		{
			gameManager.HideDetail();
			Sound.PlaySE("pyoko");
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Base"], () =>
		{
			UseItemPoster();
		}, false);
		
		ChangeImagesByFlag();

		yield return null;
	}
	
	
	
	#endregion

	private void ChangeImagesByFlag()
	{
		// The stairs are only switched on here, never off, so they stay in their loaded state
		// until the poster has been used.
		if (UserData.GetFlag("UseItemPoster") == true)
		{
			roomGO["Stairs"].SetActive(true);
		}
		
	}
	
	private void UseItemPoster()
	{
		// Clicks on the base with any item other than 18 are silently ignored.
		if (UserData.selectedItem != 18)
		{
			return;
		}
		
		gameManager.UseItem();
		UserData.SetFlag("UseItemPoster", true);
		// Clears OnClickDoorClose at the same moment as the poster is used, so both saved flags
		// change together.
		UserData.SetFlag("OnClickDoorClose", false);
		gameManager.ShowTapText("UseItemPoster");
		
		ChangeImagesByFlag();
	}
}
