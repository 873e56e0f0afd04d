/*
 * Runs a five-press button code in close-up: four buttons each write their number into the next of
 * slots 1 to 5, saving it as they go, and the fifth press triggers a check against correctAnswer.
 * The check only runs once the ChangeRose flag is set; a mismatch shows a failure text and clears
 * the entry, a match sets the clear flag. Entry is cleared each time the view opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailSafeQuestController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    private int clickCount = 0;
    private int[] answer = new int[6] { 0, 0, 0, 0, 0, 0 }; //最初の0は花の値
    /// <summary>
    /// The correct press order is 4, 1, 3, 2, 4; slot 0 is never written by a press and stays 0 on
    /// both sides.
    /// </summary>
    private int[] correctAnswer = new int[6] { 0, 4, 1, 3, 2, 4 }; //最初の0は花の正解値
    private bool isEqual = true;
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow(string.Empty);

        //×ボタン
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            gameManager.HideDetail();
            Sound.PlaySE("pyoko", 1f);
        });

        //花へ押す数字ボタン
        for (int i = 1; i <= 4; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(roomGO["Button_" + i_Copy], () =>
            {
                OnClickButton(i_Copy);
            }, true);
        }
        // Tapping the background closes the view only after the code is solved.
        ClickEvent.SetOnClickEvent(roomGO["DetailBackground"], () =>
        {
            if (!UserData.GetFlag("R5SafeQuestQuestClear")) return;
            gameManager.HideDetail();
        });
        Reset();
        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
    }

    private void Reset()
    {
        clickCount = 0;
        answer = new int[6] { 0, 0, 0, 0, 0, 0 }; //最初の0は花の値
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            UserData.SetSafeQuestAnswer(i, 0);
        }
        isEqual = true;
    }

    private void OnClickButton(int _buttonNumber)
    {
        if (UserData.GetFlag("R5SafeQuestQuestClear")) return;
        Sound.PlaySE("pyoko", 1f);
        // clickCount counts presses 1 to 5 and doubles as the slot index; it returns to 0 after
        // the fifth press, so later presses overwrite slots from 1 onward.
        clickCount++;
        answer[clickCount] = _buttonNumber;
        UserData.SetSafeQuestAnswer(clickCount, answer[clickCount]);

        if (clickCount == 5)
        {
            AnswerCheck();
            clickCount = 0;
        }
    }

    private void AnswerCheck()
    {
        // Without ChangeRose the method returns before comparing, so no text appears and the
        // entered slots stay until later presses overwrite them.
        if (!UserData.GetFlag("ChangeRose")) return;
        if (UserData.GetFlag("R5SafeQuestQuestClear")) return;
        for (int i = 0; i <= answer.Length - 1; i++) //0〜5の配列を繰り返し
        {

            if (!correctAnswer[i].Equals(answer[i]))
            {
                isEqual = false;
                break;
            }
        }

        if (!isEqual) //答えが正解値と違うのなら
        {
            gameManager.ShowTapText("QuestFailure");
            Reset();
        }
        else //答えが正解値と同じなら
        {
            UserData.SetFlag("R5SafeQuestQuestClear", true); //金庫クエストクリアフラグをつける
            gameManager.ShowTapText("QuestClear");
        }
    }
}
