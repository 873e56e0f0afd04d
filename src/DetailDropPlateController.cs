/*
 * Shows the close-up of the dropped plate. On activation it marks the game as being in a detail
 * view, gathers this layout's child objects into a name-keyed dictionary and wires the close
 * button. It then chooses which plate image is visible from the saved flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailDropPlateController : LayoutController
{
	private GameManager gameManager;
	/// <summary>
	/// Static, so every instance shares it. It is replaced by ObjectController.ObjectGO on each
	/// activation, so lookups use the objects gathered last.
	/// </summary>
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
		// Once CrowMove is set, Plate1 is hidden and Plate2 is shown. Without the flag, both keep
		// whatever state they had after activation.
		if (UserData.GetFlag("CrowMove") == true)
		{
			roomGO["Plate1"].SetActive(false);
			roomGO["Plate2"].SetActive(true);
		}
	}
}
