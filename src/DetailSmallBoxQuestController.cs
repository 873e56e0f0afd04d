/*
 * Runs a four-digit dial puzzle on a small box. Panels 1 to 4 each step a digit from 0 to 9 and
 * save it through UserData.SetSmallBoxQuestAnswer, so the dials keep their values when the view is
 * reopened; SetImage reloads the saved digits on activation. The OK button compares the digits
 * with correctAnswer. A match sets R7SmallBoxQuestQuestClear, which Room7Controller reads; a
 * mismatch shows a failure text and zeroes every dial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailSmallBoxQuestController : LayoutController
{
    private GameManager gameManager = null;

    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject> { };

    /// <summary>
    /// Indexes 1 to 4 hold the panel digits. No panel writes index 0, so it stays 0.
    /// </summary>
    private int[] answer = new int[5];
    /// <summary>
    /// Index 0 is 0 to match the unused answer[0]; indexes 1 to 4 are the digits for Panel_1 to
    /// Panel_4.
    /// </summary>
    private int[] correctAnswer = { 0, 2, 9, 1, 3};
    private bool isEqual = true;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        //配下に存在するGameObjectを全て取得
        ObjectController.GetAllGameObject(gameObject);

        roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary();

        //Initializeを参照
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        //矢印を非表示
        gameManager.SetArrow("");

        //各GameObjectにHandlerを登録
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => {
            gameManager.HideDetail();
            Sound.PlaySE("pyoko");
        });

        // ボタン押したとき
        for (int i = 1; i <= 4; i++)
        {
            // Copies the loop variable so each lambda keeps its own panel number rather than the
            // loop's final value.
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(roomGO["Panel_" + i], () => {
                OnClickPanel(i_Copy);
            }, true);
        }

        // OKボタン押したとき
        ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () => {

            // Once the puzzle is solved, OK just closes the detail view instead of checking again.
            if (!UserData.GetFlag("R7SmallBoxQuestQuestClear"))
            {
                AnswerCheck();
            }
            else
            {
                gameManager.HideDetail();
            }
        });

        // セットされたものを入手
        SetImage();

        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// フラグによる画像
    /// </summary>
    private void ChangeImagesByFlag()
    {

    }

    private void Reset()
    {
        answer = new int[5];

        // Writes 0 for panels 1 to 4 into the saved answers and redraws each panel from that saved
        // value.
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            UserData.SetSmallBoxQuestAnswer(i, 0);
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailBoxQuest_Number" + UserData.GetSmallBoxQuestAnswer(i));


        }
        // Restores isEqual for the next check; without this, every later check would fail after
        // one wrong attempt.
        isEqual = true;
    }

    private void SetImage()
    {
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            answer[i] = UserData.GetSmallBoxQuestAnswer(i);
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailBoxQuest_Number" + UserData.GetSmallBoxQuestAnswer(i));

        }
    }

    private void OnClickPanel(int buttonNumber)
    {
        if (UserData.GetFlag("R7SmallBoxQuestQuestClear"))
        {
            return;
        }

        Sound.PlaySE("pyoko");

        // Digits wrap after 9: a panel at 9 goes to 0, and a panel at 4 goes to 5.
        if (answer[buttonNumber] < 9)
        {
            answer[buttonNumber]++;
        }
        else
        {
            answer[buttonNumber] = 0;
        }

        UserData.SetSmallBoxQuestAnswer(buttonNumber, answer[buttonNumber]);
        roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailBoxQuest_Number" + UserData.GetSmallBoxQuestAnswer(buttonNumber));
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R7SmallBoxQuestQuestClear"))
        {
            return;
        }

        // Checks all five slots, including index 0. The first mismatch sets isEqual to false and
        // stops the loop.
        for (int i = 0; i <= answer.Length - 1; i++)
        {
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
            UserData.SetFlag("R7SmallBoxQuestQuestClear", true);
            gameManager.ShowTapText("QuestClear");
        }
    }
}
