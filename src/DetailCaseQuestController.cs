/*
 * Runs a four-digit combination lock in close-up: each of four panels cycles through 0 to 9 on
 * tap, and every change is saved and the sprite redrawn from saved data. Pressing OK compares the
 * digits with correctAnswer; a match sets the clear flag and calls LostItem(15), a mismatch shows
 * a failure text and zeroes every panel. Once cleared, panel taps are ignored and OK only closes
 * the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailCaseQuestController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    private int[] answer = new int[5] { 0, 0, 0, 0, 0 };
    /// <summary>
    /// Index 0 is never changed by a panel and holds 0 on both sides, so only entries 1 to 4 decide
    /// the result.
    /// </summary>
    private int[] correctAnswer = new int[5] { 0, 8, 3, 4, 2 };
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

        //数字1パネル数字
        for (int i = 1; i <= 4; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(roomGO["Panel_" + i_Copy], () =>
            {
                OnClickPanel(i_Copy);
            }, true);
        }

        ClickEvent.SetOnClickEvent(roomGO["ButtonOK"], () =>
        {
            if (!UserData.GetFlag("R6CaseQuestQuestClear"))
            {
                AnswerCheck();
            } else
            {
                gameManager.HideDetail();
            }
        });

        // Panels are drawn from saved digits, so a partly entered code reappears when the view is
        // opened again.
        SetImage();

        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
    }

    private void Reset()
    {
        // A new zeroed array plus zeroed saved digits, and isEqual goes back to true so the next
        // check does not start out failed.
        answer = new int[5] { 0, 0, 0, 0, 0 };
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            UserData.SetCaseQuestAnswer(i, 0);
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailCaseQuest_Number" + UserData.GetCaseQuestAnswer(i)); //スプライトを変更する。
        }
        isEqual = true;
    }

    private void SetImage()
    {
        for (int i = 1; i <= answer.Length - 1; i++)
        {
            answer[i] = UserData.GetCaseQuestAnswer(i);
            roomGO["Panel_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailCaseQuest_Number" + UserData.GetCaseQuestAnswer(i)); //スプライトを変更する。
        }
    }

    private void OnClickPanel(int buttonNumber)
    {
        if (UserData.GetFlag("R6CaseQuestQuestClear")) return;
        Sound.PlaySE("pyoko", 1f);
        if (answer[buttonNumber] < 9)
        {
            // Example: a panel at 3 becomes 4 on the next tap, and a panel at 9 wraps to 0.
            answer[buttonNumber]++;
        } else
        {
            answer[buttonNumber] = 0;
        }
        UserData.SetCaseQuestAnswer(buttonNumber, answer[buttonNumber]);
        roomGO["Panel_" + buttonNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailCaseQuest_Number" + UserData.GetCaseQuestAnswer(buttonNumber)); //スプライトを変更する。
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R6CaseQuestQuestClear")) return;
        for (int i = 0; i <= answer.Length - 1; i++) //0～4の配列を繰り返し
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
            UserData.SetFlag("R6CaseQuestQuestClear", true);
            gameManager.ShowTapText("QuestClear");

            // The number 15 is the same one Room3Controller and Room5Controller require as the
            // selected item before opening their bat close-ups.
            gameManager.LostItem(15); //絵を消す
        }
    }
}
