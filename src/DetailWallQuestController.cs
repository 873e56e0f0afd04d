/*
 * Runs a six-panel wall puzzle. Panels light up when clicked with item 6 selected, and their
 * on/off state is saved in UserData. SetImage reloads that state into answer and shows each lit
 * panel as opaque. On OK, AnswerCheck compares the state with the fixed pattern. A mismatch resets
 * every panel, and a match sets the clear flag and removes item 6.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailWallQuestController : LayoutController
{
	private GameManager gameManager;
	/// <summary>
	/// Index 0 has no panel and stays false. Indices 1 to 6 mirror the saved state of Panel_1 to
	/// Panel_6.
	/// </summary>
	private bool[] answer = new bool[7];
	/// <summary>
	/// Index 0 is false, matching the unused answer[0]. The check passes only when panels 2, 4 and
	/// 6 are lit and panels 1, 3 and 5 are not.
	/// </summary>
	private readonly bool[] correctAnswer = new bool[7] { false, false, true, false, true, false, true };
	private bool isEqual = true;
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

		for (int i = 1; i <= 6; i++)
		{
			// Each lambda needs its own copy. A for-loop variable is shared across iterations, so
			// capturing i directly would hand every handler the final value 7.
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Panel_" + i], () =>
			{
				OnClickPanel(i_Copy);
			}, true);
		}
		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
		{
			// After the puzzle is cleared, OK only closes the view.
			if (!UserData.GetFlag("R3WallQuestClear"))
			{
				AnswerCheck();
			}
			else
			{
				gameManager.HideDetail();
			}
		}, false);

		SetImage();
		ChangeImagesByFlag();

		yield return null;
	}
	
	
	
	#endregion


	private void ChangeImagesByFlag()
	{
	}



	/// <summary>
	/// Writes false for panels 1 to 6, sets each one transparent, then lets SetImage reload the
	/// now-false state.
	/// </summary>
	private void Reset()
	{
		answer = new bool[7];
		for (int i = 1; i <= answer.Length - 1; i++)
		{
			UserData.SetWallQuestAnswer(i, answer[i]);
			roomGO["Panel_" + i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		}
		SetImage();
		isEqual = true;
	}


	private void SetImage()
	{
		for (int i = 1; i <= answer.Length - 1; i++)
		{
			answer[i] = UserData.GetWallQuestAnswer(i);

			if (!answer[i])
			{
				roomGO["Panel_" + i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			}
			else
			{
				roomGO["Panel_" + i].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
			}
		}
	}

	/// <summary>
	/// A panel can only be turned on here. The only way back to off is Reset after a failed check.
	/// </summary>
	private void OnClickPanel(int buttonNumber)
	{
		if (UserData.selectedItem != 6)
		{
			return;
		}
		if (UserData.GetFlag("R3WallQuestClear"))
		{
			return;
		}
		Sound.PlaySE("pyoko");
		answer[buttonNumber] = true;
		UserData.SetWallQuestAnswer(buttonNumber, answer[buttonNumber]);
		SetImage();
	}

	/// <summary>
	/// 解答を確認する
	/// </summary>
	private void AnswerCheck()
	{
		isEqual = true;
		for (int i = 0; i <= answer.Length - 1; i++)
		{
			// Covers all seven indices. Index 0 always matches because both arrays hold false
			// there.
			if (!correctAnswer[i].Equals(answer[i]))
			{
				isEqual = false;
				break;
			}
		}
		if (!isEqual)
		{
			gameManager.ShowTapText("QuestFailure");
			Reset();
		}
		else
		{
			gameManager.ShowTapText("R3WallQuestClear");
			UserData.SetFlag("R3WallQuestClear", true);
			gameManager.LostItem(6);
			ChangeImagesByFlag();
		}
	}
}
