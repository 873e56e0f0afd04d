/*
 * Controls room 7 through UserData flags. Taps on the box, doors, rod, body and magic square open
 * detail views, grant or use items, or set flags, and ChangeImagesByFlag redraws the room from
 * those flags. Some steps gate others: the magic square needs UseItemSword, the rod appears after
 * UseItemLamp, and escaping needs UseItemPoster. Room6Controller reads BossCatMoveEnd and CageMove
 * from the same store. Tapping DoorBack after UseItemPoster sets GameClear and loads MangaScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room7Controller : LayoutController
{
    private GameManager gameManager = null;

    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject> { };

    /// <summary>
    /// Animator on BossCatObject; BossCatMove fires its Move trigger after the sword is used.
    /// </summary>
    private Animator bossCatAnim = null;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;

        //配下に存在するGameObjectを全て取得
        ObjectController.GetAllGameObject(gameObject);

        roomGO = ObjectController.ObjectGO;

        //Initializeを参照
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        //ボスのアニメーション発生用
        bossCatAnim = roomGO["BossCatObject"].GetComponent<Animator>();

        //矢印を表示
        gameManager.SetArrow("L");

        // 日記押したとき
        ClickEvent.SetOnClickEvent(roomGO["Diary"], () => {

            if (gameManager.isAnimation == true) return;

            gameManager.ShowDetail("Diary");
        }); 

        // 箱押したとき
        ClickEvent.SetOnClickEvent(roomGO["Box"], () => {

            if (gameManager.isAnimation == true) return;

            // Before the puzzle is solved, the box opens the SmallBoxQuest detail view.
            // Afterwards, the first tap grants the source and later taps do nothing.
            if (!UserData.GetFlag("R7SmallBoxQuestQuestClear"))
            {
                // 箱詳細表示
                gameManager.ShowDetail("SmallBoxQuest");
            }
            else
            {
                if (UserData.GetFlag("GetItemSource"))
                {
                    return;
                }

                // ソース入手イベント
                GetItemSource();
            }
        });

        // 魔法陣押したとき
        ClickEvent.SetOnClickEvent(roomGO["MagicSquare"], () => {

            if (gameManager.isAnimation == true) return;

            //剣使用フラグ、未達成ならなにもしない
            if (!UserData.GetFlag("UseItemSword"))
            {
                return;
            }

            // Reached only after the sword has been used on the body.
            gameManager.ShowDetail("MagicSquare");

        });

        // ドア押したとき（閉）
        ClickEvent.SetOnClickEvent(roomGO["DoorClose"], () => {

            if (gameManager.isAnimation == true) return;

            OnClickDoorClose();
        });

        // ドア押したとき
        ClickEvent.SetOnClickEvent(roomGO["DoorMother"], () => {

            if (gameManager.isAnimation == true) return;

            UseItemLamp();
        });

        // 棒の先付近押したとき
        ClickEvent.SetOnClickEvent(roomGO["Rod"], () => {

            if (gameManager.isAnimation == true) return;

            GetItemRod();
      
        });

        // 体押したとき
        ClickEvent.SetOnClickEvent(roomGO["Body"], () => {

            if (gameManager.isAnimation == true) return;

            UseItemSword();
        });

        // ドアの手前の黒いやつ押したとき
        ClickEvent.SetOnClickEvent(roomGO["DoorBack"], () => {
            Escape();
        });

        // 白猫押したとき
        ClickEvent.SetOnClickEvent(roomGO["WhiteCat"], () => {
            gameManager.ShowTapText("WhiteCat4");
        });

        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// フラグによる画像
    /// </summary>
    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("R7SmallBoxQuestQuestClear"))
        {
            roomGO["Box"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room7_Box2");
        }

        // Checked after the Box2 block, so once the source is taken, Box3 replaces the solved-box
        // sprite.
        if (UserData.GetFlag("GetItemSource"))
        {
            roomGO["Box"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room7_Box3");
        }

        // ジュエル使用後
        if (UserData.GetFlag("UseItemJewel"))
        {
            // Shown after the jewel is used; the lamp block below hides it again.
            roomGO["DoorMother"].SetActive(true);
        }

        // ドア解放フラグ
        if (!UserData.GetFlag("OnClickDoorClose"))
        {
            // The OnClickDoorClose flag selects the active door object: false shows DoorClose, and
            // true shows DoorOpen.
            roomGO["DoorClose"].SetActive(true);
            roomGO["DoorOpen"].SetActive(false);
        }
        else
        {
            roomGO["DoorClose"].SetActive(false);
            roomGO["DoorOpen"].SetActive(true);
        }

        // ランプ使用後
        if (UserData.GetFlag("UseItemLamp"))
        {
            // After the lamp is used, DoorBack shows DoorBack2, unless the poster block below
            // replaces it with DoorBack3.
            roomGO["DoorBack"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room7_DoorBack2");

            roomGO["DoorMother"].SetActive(false);
            roomGO["MotherFukidashi2"].SetActive(false);
            roomGO["Rod"].SetActive(true);


        }

        // 棒手に入れた後
        if (UserData.GetFlag("GetItemRod"))
        {
            roomGO["Rod"].SetActive(false);
        }

        // ボス猫移動終了後
        if (UserData.GetFlag("BossCatMoveEnd"))
        {
            roomGO["BossCatObject"].SetActive(false);
        }

        // ポスター使用後
        if (UserData.GetFlag("UseItemPoster"))
        {
            roomGO["DoorBack"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room7_DoorBack3");
        }

        // 白猫移動済み
        if (UserData.GetFlag("CageMove"))
        {
            // CageMove is the same flag Room6Controller uses for the cage; once it is set, the
            // white cat is hidden here.
            roomGO["WhiteCat"].SetActive(false);
        }

    }

    /// <summary>
    /// ソースを入手
    /// </summary>
    private void GetItemSource()
    {
        gameManager.GetItem(9);

        //ソースを入手済みにする。
        UserData.SetFlag("GetItemSource", true);

        gameManager.ShowTapText("GetItemSource");

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// ドアを開ける
    /// </summary>
    private void OnClickDoorClose()
    {
        // Opening needs no condition; this flag alone switches the door objects in
        // ChangeImagesByFlag.
        UserData.SetFlag("OnClickDoorClose", true);

        if (UserData.GetFlag("UseItemLamp"))
        {
            // Shows the door-open text once, on the first opening after the lamp has been used.
            if (!UserData.GetFlag("ShowDoorOpenText"))
            {
                UserData.SetFlag("ShowDoorOpenText", true);

                gameManager.ShowTapText("ShowDoorOpenText");
            }
        }

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// ランプ使用処理
    /// </summary>
    private void UseItemLamp()
    {

        // 選択しているアイテムがランプじゃなかったら
        if (11 != UserData.selectedItem)
        {
            // ランプ使用しなかった
            if (!UserData.GetFlag("UseItemLamp"))
            {
                //吹き出し表示
                roomGO["MotherFukidashi1"].SetActive(true);
            }
            // With a wrong item, MotherFukidashi1 appears only before the lamp is used; either way
            // the method stops here.
            return;
        }

        // ランプ使用した
        gameManager.UseItem();
        UserData.SetFlag("UseItemLamp", true);

        // Swaps the first bubble for the second right away. ChangeImagesByFlag is not called here,
        // so DoorMother stays visible until DoorClose runs.
        roomGO["MotherFukidashi1"].SetActive(false);
        roomGO["MotherFukidashi2"].SetActive(true);

        // 吹き出し消す時間➕画像変える
        Invoke(nameof(DoorClose), 1.5f);

    }

    /// <summary>
    /// フラグをClose状態に
    /// </summary>
    private void DoorClose()
    {
        // Runs 1.5 s after the lamp is used. Closing the door and redrawing hides DoorMother and
        // the second bubble, shows Rod and sets DoorBack2.
        UserData.SetFlag("OnClickDoorClose", false);

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// 棒を入手
    /// </summary>
    private void GetItemRod()
    {
        // Grants item 12 and sets GetItemRod, which deactivates Rod on the redraw.
        gameManager.GetItem(12);

        //棒を入手済みにする。
        UserData.SetFlag("GetItemRod", true);

        gameManager.ShowTapText("GetItemRod");

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// 剣を使用
    /// </summary>
    private void UseItemSword()
    {
        // 選択しているアイテムが剣じゃなかったら
        if (13 != UserData.selectedItem)
        {
            //吹き出し表示
            roomGO["Fukidashi2"].SetActive(true);
            // Any other item, or none, shows Fukidashi2 and stops; this check runs even after the
            // sword has been used.
            return;
        }

        // 剣使用した
        gameManager.UseItem();
        // UseItemSword also unlocks the MagicSquare handler.
        UserData.SetFlag("UseItemSword", true);

        roomGO["Fukidashi2"].SetActive(false);

        //ボス猫が動く　少し間をおく
        Invoke(nameof(BossCatMove), 0.3f);
    }

    /// <summary>
    /// ボス猫Move
    /// </summary>
    private void BossCatMove()
    {
        // ボス猫アニメーション　指示
        bossCatAnim.SetTrigger("Move");
    }

    /// <summary>
    /// Ends the game from DoorBack. Without UseItemPoster nothing happens; with it, GameClear is
    /// set and MangaScene loads through the base class's ChangeScene.
    /// </summary>
    private void Escape()
    {
        //ポスター使用済みなら脱出
        if (!UserData.GetFlag("UseItemPoster"))
        {
            return;
        }

        //ゲームクリアフラグ
        UserData.SetFlag("GameClear", true);

        ChangeScene("MangaScene");
    }

}
