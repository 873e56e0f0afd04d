/*
 * Runs a book-ordering puzzle in close-up: the book item has to be placed first, after which
 * tapping one book raises it and tapping a second swaps the two. The answer array holds which book
 * picture sits in each of slots 1 to 4, with index 0 unused, and every swap is saved at once so
 * the order survives leaving the view. After each swap the slots are compared with correctAnswer,
 * and a full match sets the clear flag, after which book taps do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailBookShelfQuestController : LayoutController
{
    /// <summary>
    /// Static, so all instances share it; it is replaced with ObjectController.ObjectGO on every
    /// activation, and the lookups below need keys such as Book_1 to Book_4 to be present.
    /// </summary>
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;

    /// <summary>
    /// True while a first book is raised and waiting for its partner; it decides whether the next
    /// book tap selects or swaps.
    /// </summary>
    private bool selectBook = false;
    private int selectBookNumber = 0;
    private int selectBookAnswer = 0;
    private int changeBookNumber = 0;
    private int changeBookAnswer = 0;

    private Transform selectBookTF;
    private int[] answer = new int[5] { 0, 2, 1, 4, 3 }; //本の順番。
    private int[] correctAnswer = new int[5] { 0, 1, 2, 3, 4 }; //1〜4の順番が正解。
    private bool isEqual = true; //答えがあっているかの判定。保存された回答を映したアンサーと、正しい回答を映したコレクトアンサーが同じかどうか。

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

        //クリックできないエリア
        ClickEvent.SetOnClickEvent(roomGO["UseBookCollider"], () =>
        {
            UseItemBook();
        });

        //本1
        for (int i = 1; i <= 4; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(roomGO["Book_" + i_Copy], () =>
            {
                if (!UserData.GetFlag("UseItemBook")) return; //本を本棚に置くフラグがオンでなければ以下処理を実行し無いようにする。
                if (UserData.GetFlag("R4BookShelfQuestClear")) return; //クリアしていたら以下処理を実行し無いようにする。
                // Tapping the raised book a second time makes both slot numbers equal, so the swap
                // leaves the order unchanged and only lowers the book.
                if (!selectBook)
                {
                    OnClickSelectBook(i_Copy);
                }
                else
                {
                    OnClickChangeBook(i_Copy);
                }
            }, true);
        }

        if (UserData.GetFlag("UseItemBook")) //本棚に本を置くフラグがオンなら読み込んだ値を表示する。
        {
            SetImage();
        }

        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemBook")) //本棚に本を置くフラグがオンなら
        {
            roomGO["UseBookCollider"].SetActive(false); //クリックできないエリアを非表示
            roomGO["Book_3"].SetActive(true); //本3を表示
        }
    }

    private void UseItemBook()
    {
        if (UserData.selectedItem != 4) //本以外が選択されていたら
        {
            return;
        }
        gameManager.UseItem(true); //本を消費
        UserData.SetFlag("UseItemBook", true); //本棚に本を置くフラグをつける。
        gameManager.ShowTapText("UseItemBook");
        ChangeImagesByFlag();
        // FirstSave runs after the flag is set so the starting order is in saved data before any
        // swap writes to it; later visits load it back through SetImage.
        FirstSave();
    }

    private void FirstSave()
    {
        for (int i = 1; i <= 4; i++)
        {
            UserData.SetBookShelfQuestAnswer(i, answer[i]); //1〜4の配列の値をそれぞれ保存
        }
    }

    private void SetImage()
    {
        for (int i = 1; i <= 4; i++)
        {
            // Saved values replace the in-memory order so the check after the next swap compares
            // what the player last left.
            answer[i] = UserData.GetBookShelfQuestAnswer(i);
            roomGO["Book_" + i].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetailBookShelfQuest_Book" + answer[i]);
        }

        // If a book was still raised, it drops back to the resting height of -35 and the selection
        // is cleared, so the next tap starts a fresh pair.
        if (!selectBook) return;
        selectBookTF.localPosition = new Vector3(selectBookTF.localPosition.x, -35, selectBookTF.localPosition.z);
        selectBook = false;
        isEqual = true;
    }

    private void OnClickSelectBook(int _buttonNumber)
    {
        selectBookNumber = _buttonNumber; //選んだ本ナンバー
        selectBookAnswer = answer[selectBookNumber]; //選んだ本の答え
        selectBook = true; //上に集まれているフラグをつける
        selectBookTF = roomGO["Book_" + _buttonNumber].transform;
        // Lifts the chosen book 70 units above its current height to mark it; both lowering paths
        // set it back to -35.
        selectBookTF.localPosition = new Vector3(selectBookTF.localPosition.x, selectBookTF.localPosition.y + 70, selectBookTF.localPosition.z);
    }

    private void OnClickChangeBook(int _buttonNumber)
    {
        // isEqual is reset before each swap because AnswerCheck only ever clears it.
        isEqual = true;
        changeBookNumber = _buttonNumber; //もう一つ選んだ本ナンバー
        changeBookAnswer = answer[changeBookNumber]; //もう一つ選んだ本の答え
        selectBook = false; //上に集まれているフラグをオフにする
        ChangeBookImage();
    }

    private void ChangeBookImage()
    {
        // Example: from the starting order, tapping Book_1 (holding 2) then Book_2 (holding 1)
        // gives 0,1,2,4,3, and the check then stops at slot 3 because 4 is not 3.
        answer[selectBookNumber] = changeBookAnswer; //上に集まった本ナンバーを交換し、新しい答えを新しいアンサーに格納
        answer[changeBookNumber] = selectBookAnswer;
        UserData.SetBookShelfQuestAnswer(selectBookNumber, answer[selectBookNumber]); //一つ目選んだ対象のセーブデータの答えを変更する。
        UserData.SetBookShelfQuestAnswer(changeBookNumber, answer[changeBookNumber]); //二つ目選んだ対象のセーブデータの答えを変更する。
        selectBookTF.localPosition = new Vector3(selectBookTF.localPosition.x, -35, selectBookTF.localPosition.z);
        roomGO["Book_" + selectBookNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetailBookShelfQuest_Book" + answer[selectBookNumber]); //スプライトを変更する。
        roomGO["Book_" + changeBookNumber].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("DetailBookShelfQuest_Book" + answer[changeBookNumber]); //スプライトを変更する。
        AnswerCheck();
    }

    private void AnswerCheck()
    {
        if (UserData.GetFlag("R4BookShelfQuestClear")) return; //クリアしていたら以下処理を実行し無いようにする。答えチェック前の処理。

        // Index 0 is skipped; the first mismatch sets isEqual to false and ends the loop.
        for (int i = 1; i <= answer.Length - 1; i++) //1〜4までの配列を繰り返し
        {

            if (!correctAnswer[i].Equals(answer[i]))
            {
                isEqual = false;
                break;
            }
        }
        if (!isEqual) //答えが正解値と違うのなら
        {
            return;
        }
        else //答えが正解値と同じなら
        {
            UserData.SetFlag("R4BookShelfQuestClear", true); //本棚クエストクリアフラグをつける
            gameManager.ShowTapText("QuestClear");
            ChangeImagesByFlag();
        }
    }
}
