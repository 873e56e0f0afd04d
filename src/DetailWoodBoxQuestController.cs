/*
 * Runs a wooden box puzzle and the items hidden inside it. Three panels cycle through values 1 to
 * 5 and three buttons through 1 to 6. Each value is saved in UserData and shown as the matching
 * sprite from atlasSprite2. On OK the values are compared with fixed answers. A mismatch resets
 * everything to 1, and a match sets R3WoodBoxQuestQuestClear and opens the box. After that, a
 * chain of saved flags controls the contents. The sword can be taken. Item 14 removes the corks,
 * and only then does the inner lid open to reveal the bat and the light. The light can then be
 * taken. ChangeImagesByFlag shows all of this from the flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailWoodBoxQuestController : LayoutController
{
	private GameManager gameManager;
	/// <summary>
	/// Index 0 is unused and fixed at 0. Indices 1 to 3 mirror the saved values of Panel_1 to
	/// Panel_3 and Button_1 to Button_3.
	/// </summary>
	private int[] panelAnswer = new int[] { 0, 1, 1, 1 };
	private int[] buttonAnswer = new int[] { 0, 1, 1, 1 };
	/// <summary>
	/// Index 0 is 0 in both the correct and the working arrays, so it always matches. Panel 2, for
	/// example, needs three clicks from 1 to reach 4.
	/// </summary>
	private readonly int[] panelCorrectAnswer = new int[] { 0, 1, 4, 3 };
	private readonly int[] buttonCorrectAnswer = new int[] { 0, 4, 2, 5 };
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

		for (int i = 1; i <= 3; i++)
		{
			// A per-iteration copy, so that each handler passes its own index rather than the
			// shared loop variable.
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Panel_" + i], () =>
			{
				OnClickPanel(i_Copy);
			}, true);
		}
		
		for (int i = 1; i <= 3; i++)
		{
			int i_Copy = i;
			ClickEvent.SetOnClickEvent(roomGO["Button_" + i], () =>
			{
				OnClickButton(i_Copy);
			}, true);
		}
		
		ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
		{
			AnswerCheck();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Sword"], () =>
		{
			GetItemSword();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Cork1"], () =>
		{
			UseItemOpener();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Cork2"], () =>
		{
			UseItemOpener();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["InnerLid"], () =>
		{
			OnClickInnerLid();
		}, false);
		ClickEvent.SetOnClickEvent(roomGO["Light"], () =>
		{
			GetItemLight();
		}, false);

		SetImage();
		ChangeImagesByFlag();

		yield return null;
	}


	#endregion

	private void ChangeImagesByFlag()
	{
		// The flag name here must match the one written by AnswerCheck and read by the click
		// handlers, including its repeated word.
		if (UserData.GetFlag("R3WoodBoxQuestQuestClear") == true)
		{
			roomGO["BoxCloseObject"].SetActive(false);
			roomGO["BoxOpenObject"].SetActive(true);
		}
		if (UserData.GetFlag("GetItemSword") == true)
		{
			roomGO["Sword"].SetActive(false);
		}
		if (UserData.GetFlag("UseItemOpener") == true)
		{
			roomGO["Cork1"].SetActive(false);
			roomGO["Cork2"].SetActive(false);
		}
		// The light is switched on here and then switched off again by the next block if it has
		// already been taken. The later block wins, so the order of these checks matters.
		if (UserData.GetFlag("OnClickInnerLid") == true)
		{
			roomGO["InnerLid"].SetActive(false);
			roomGO["Bat"].SetActive(true);
			roomGO["Light"].SetActive(true);
		}
		if (UserData.GetFlag("GetItemLight") == true)
		{
			roomGO["Light"].SetActive(false);
		}
	}


	/// <summary>
	/// 十字架を手に入れる
	/// </summary>
	private void GetItemSword()
	{
		gameManager.GetItem(13);
		UserData.SetFlag("GetItemSword", true);
		gameManager.ShowTapText("GetItemSword");
		ChangeImagesByFlag();
	}
	
	
	/// <summary>
	/// 円錐を使い、コルクを抜く
	/// </summary>
	private void UseItemOpener()
	{
		// With any item other than 14, a hint text is shown and nothing changes.
		if (UserData.selectedItem != 14)
		{
			gameManager.ShowTapText("UseItemOpenerBefore");
			return;
		}
		gameManager.UseItem();
		UserData.SetFlag("UseItemOpener", true);
		
		Sound.PlaySE("mono_in");
		
		ChangeImagesByFlag();
	}
	
	private void OnClickInnerLid()
	{
		// The lid stays closed until the corks are gone. Clicks before that are ignored silently.
		if (UserData.GetFlag("UseItemOpener") == false)
		{
			return;
		}
		UserData.SetFlag("OnClickInnerLid", true);
		ChangeImagesByFlag();
	}
	
	
	/// <summary>
	/// ランプを手に入れる
	/// </summary>
	private void GetItemLight()
	{
		gameManager.GetItem(15);
		UserData.SetFlag("GetItemLight", true);
		gameManager.ShowTapText("GetItemLight");
		ChangeImagesByFlag();
	}
	
	/// <summary>
	/// クイズを初期化する
	/// </summary>
	private void Reset()
	{
		panelAnswer = new int[] { 0, 1, 1, 1 };
		buttonAnswer = new int[] { 0, 1, 1, 1 };
		for (int i = 1; i <= panelAnswer.Length - 1; i++)
		{
			UserData.SetWoodBoxQuestAnswer("Panel", i, 1);
			// The sprite name is built from the value just saved, for example
			// DetaliBoxQuest_Panel1 after a reset.
			roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetaliBoxQuest_Panel" + UserData.GetWoodBoxQuestAnswer("Panel", i));
		}
		for (int i = 1; i <= buttonAnswer.Length - 1; i++)
		{
			UserData.SetWoodBoxQuestAnswer("Button", i, 1);
			roomGO["Button_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetaliBoxQuest_Button" + UserData.GetWoodBoxQuestAnswer("Button", i));
		}
		isEqual = true;
	}


	/// <summary>
	/// 表示するSpriteを更新する
	/// </summary>
	private void SetImage()
	{
		for (int i = 1; i <= panelAnswer.Length - 1; i++)
		{
			// A stored 0, such as when nothing has been saved yet, is changed to 1 before use, so
			// sprite suffixes stay within 1 to 5 or 1 to 6.
			if (UserData.GetWoodBoxQuestAnswer("Panel", i) == 0)
			{
				UserData.SetWoodBoxQuestAnswer("Panel", i, 1);
			}
			panelAnswer[i] = UserData.GetWoodBoxQuestAnswer("Panel", i);
			roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetaliBoxQuest_Panel" + UserData.GetWoodBoxQuestAnswer("Panel", i));
		}
		for (int i = 1; i <= buttonAnswer.Length - 1; i++)
		{
			if (UserData.GetWoodBoxQuestAnswer("Button", i) == 0)
			{
				UserData.SetWoodBoxQuestAnswer("Button", i, 1);
			}
			buttonAnswer[i] = UserData.GetWoodBoxQuestAnswer("Button", i);
			roomGO["Button_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetaliBoxQuest_Button" + UserData.GetWoodBoxQuestAnswer("Button", i));
		}
	}



	/// <summary>
	/// 凹みをクリックした時、クイズの値を更新する
	/// </summary>
	private void OnClickPanel(int panelNumber)
	{
		if (UserData.GetFlag("R3WoodBoxQuestQuestClear"))
		{
			return;
		}
		Sound.PlaySE("pyoko");
		// Values wrap around: 4 becomes 5, and 5 becomes 1.
		if (panelAnswer[panelNumber] < 5)
		{
			panelAnswer[panelNumber]++;
		}
		else
		{
			panelAnswer[panelNumber] = 1;
		}
		UserData.SetWoodBoxQuestAnswer("Panel", panelNumber, panelAnswer[panelNumber]);
		roomGO["Panel_" + panelNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetaliBoxQuest_Panel" + UserData.GetWoodBoxQuestAnswer("Panel", panelNumber));
	}


	/// <summary>
	/// ボタンをクリックした時、クイズの値を更新する
	/// </summary>
	private void OnClickButton(int buttonNumber)
	{
		if (UserData.GetFlag("R3WoodBoxQuestQuestClear"))
		{
			return;
		}
		Sound.PlaySE("pyoko");
		// Buttons have one more state than panels: 5 becomes 6, and 6 becomes 1.
		if (buttonAnswer[buttonNumber] < 6)
		{
			buttonAnswer[buttonNumber]++;
		}
		else
		{
			buttonAnswer[buttonNumber] = 1;
		}
		UserData.SetWoodBoxQuestAnswer("Button", buttonNumber, buttonAnswer[buttonNumber]);
		roomGO["Button_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetaliBoxQuest_Button" + UserData.GetWoodBoxQuestAnswer("Button", buttonNumber));
	}


	/// <summary>
	/// 解答を確認する
	/// </summary>
	private void AnswerCheck()
	{
		if (UserData.GetFlag("R3WoodBoxQuestQuestClear"))
		{
			return;
		}
		// isEqual is not reset to true before these loops; only Reset sets it back after a
		// failure.
		for (int i = 0; i <= panelAnswer.Length - 1; i++)
		{
			if (!panelCorrectAnswer[i].Equals(panelAnswer[i]))
			{
				isEqual = false;
				break;
			}
		}
		// The button check runs even if a panel already failed, but its result can only keep
		// isEqual false.
		for (int i = 0; i <= buttonAnswer.Length - 1; i++)
		{
			if (!buttonCorrectAnswer[i].Equals(buttonAnswer[i]))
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
			// The flag is set before ChangeImagesByFlag runs, so the closed box is swapped for the
			// open one immediately.
			UserData.SetFlag("R3WoodBoxQuestQuestClear", true);
			gameManager.ShowTapText("QuestClear");
			ChangeImagesByFlag();
		}
	}
}
