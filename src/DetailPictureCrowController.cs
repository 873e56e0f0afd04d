/*
 * Runs the crow picture close-up, where a screw, a plate and a knife can be used or taken. Clicks
 * lead to UseItemDriver_Plate or GetItemKnife. Each of them sets a saved flag and then calls
 * ChangeImagesByFlag, which hides or swaps objects by those flags. Because all visibility comes
 * from flags, reopening the view restores the same state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailPictureCrowController : LayoutController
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
		ClickEvent.SetOnClickEvent(roomGO["Screw"], () =>
		{
			UseItemDriver_Plate();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Knife"], () =>
		{
			GetItemKnife();
		}, false);
		
		
		ChangeImagesByFlag();

		yield return null;
	}
	
	
	
	#endregion


	private void ChangeImagesByFlag()
	{
		// Each block is independent. With several flags set, for example UseItemDriver_Plate and
		// DropPlate, both the screw and the plate end up hidden.
		if (UserData.GetFlag("UseItemJewel") == true)
		{
			roomGO["Crow1"].SetActive(false);
		}
		
		if (UserData.GetFlag("UseItemDriver_Plate") == true)
		{
			roomGO["Screw"].SetActive(false);
		}

		if (UserData.GetFlag("DropPlate") == true)
		{
			roomGO["Plate"].SetActive(false);
		}

		if (UserData.GetFlag("GetItemKnife") == true)
		{
			roomGO["Knife"].SetActive(false);
		}

		if (UserData.GetFlag("CrowMove") == true)
		{
			roomGO["BeforeObject"].SetActive(false);
			roomGO["AfterObject"].SetActive(true);
		}
	}


	private void UseItemDriver_Plate()
	{
		// Only item 7 works on the screw. Any other selection is ignored with no feedback.
		if (UserData.selectedItem != 7)
		{
			return;
		}
		
		gameManager.UseItem(false);
		UserData.SetFlag("UseItemDriver_Plate", true);
		
		Sound.PlaySE("driver");
		
		ChangeImagesByFlag();

		// Invoke looks the method up by its string name, so renaming DropPlate breaks the delayed
		// call. The plate falls one second after the screw disappears.
		Invoke("DropPlate", 1.0f);
	}


	/// <summary>
	/// Runs only through the delayed Invoke above. It records the drop, shows its text and hides
	/// the plate.
	/// </summary>
	private void DropPlate()
	{
		UserData.SetFlag("DropPlate", true);
		gameManager.ShowTapText("DropPlate");
		ChangeImagesByFlag();
	}


	/// <summary>
	/// Adds item 8 and sets the flag that hides the knife, so it is not shown again on later
	/// visits.
	/// </summary>
	public void GetItemKnife()
	{
		gameManager.GetItem(8);
		UserData.SetFlag("GetItemKnife", true);
		gameManager.ShowTapText("GetItemKnife");
		ChangeImagesByFlag();
	}
}
