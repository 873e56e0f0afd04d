/*
 * Shows the grandmother picture close-up. After wiring the close button it uses two saved flags to
 * hide the first mother image and to swap the before objects for the after objects. There are no
 * other interactions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailPictureGrandMotherController : LayoutController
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

		ChangeImagesByFlag();

		yield return null;
	}
	
	
	
	#endregion


	private void ChangeImagesByFlag()
	{
		// UseItemJewel only hides Mother1. UseItemLamp swaps the BeforeObject group for the
		// AfterObject group. Either can apply without the other.
		if (UserData.GetFlag("UseItemJewel") == true)
		{
			roomGO["Mother1"].SetActive(false);
		}
		
		if (UserData.GetFlag("UseItemLamp") == true)
		{
			roomGO["BeforeObject"].SetActive(false);
			roomGO["AfterObject"].SetActive(true);
		}
	}
}
