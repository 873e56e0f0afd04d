/*
 * Controls room 6, whose contents depend on UserData flags shared with Room7Controller and the
 * detail controllers. Activation maps child objects, registers click handlers, sets the rope
 * Animator's state from the boss-cat, cage and rose flags, and redraws through ChangeImagesByFlag;
 * each item handler sets a flag and then redraws. Every click handler first returns while
 * gameManager.isAnimation is true. The static isRead flag hands off to Update, which, on the first
 * frame after activation, lowers the cage if the rose is taken and CageDownAnimationEnd is not
 * set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room6Controller : LayoutController
{
    private GameManager gameManager = null;

    // GameObject管理用
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject> { };

    private Animator ropeAnim = null;

    /// <summary>
    /// Set at the end of activation and cleared by the next Update, so Update's check runs once per
    /// activation. Static, so it is shared by all instances.
    /// </summary>
    public static bool isRead = false;

    /// <summary>
    /// 最初のシーン読み込み時の処理
    /// </summary>
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;

        //配下に存在するGameObjectを全て取得
        ObjectController.GetAllGameObject(gameObject);

        roomGO = ObjectController.ObjectGO;

        //Initializeを参照
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        //ロープのアニメーション発生用
        ropeAnim = roomGO["RopeAnimation"].GetComponent<Animator>();

        //矢印を表示
        gameManager.SetArrow("BR");

        // ケース押したとき
        ClickEvent.SetOnClickEvent(roomGO["CaseCover"], () => {

            if (gameManager.isAnimation == true) return;

            // The case opens only after BossCatMoveEnd, the same flag that hides the boss cat in
            // Room7Controller, and stops opening once it is solved.
            if (!UserData.GetFlag("BossCatMoveEnd")) return;

            if (UserData.GetFlag("R6CaseQuestQuestClear")) return;

            gameManager.ShowDetail("CaseQuest");
        });

        // 壁の穴押したとき
        ClickEvent.SetOnClickEvent(roomGO["WallHole"], () => {

            if (gameManager.isAnimation == true) return;

            gameManager.ShowDetail("WallHole");
        });

        // ドライバー押したとき
        ClickEvent.SetOnClickEvent(roomGO["Driver"], () => {

            if (gameManager.isAnimation == true) return;

            GetItemDriver();
        });

        // コート押したとき
        ClickEvent.SetOnClickEvent(roomGO["Coat"], () => {

            if (gameManager.isAnimation == true) return;

            OnClickCoatMove();

        }, true);

        // ケースのバラ押したとき
        ClickEvent.SetOnClickEvent(roomGO["CaseRose"], () => {

            if (gameManager.isAnimation == true) return;

            GetItemRose();
        });

        // 檻押したとき
        ClickEvent.SetOnClickEvent(roomGO["RopeCageFront"], () => {

            if (gameManager.isAnimation == true) return;

            // The cage hint shows only until CageMove is set.
            if (UserData.GetFlag("CageMove")) return;

            gameManager.ShowTapText("OnClickCage");
        });

        // 左のロープ押したとき
        ClickEvent.SetOnClickEvent(roomGO["RopeLeft"], () => {

            if (gameManager.isAnimation == true) return;

            // The left-rope hint shows only before the boss cat has moved.
            if (UserData.GetFlag("BossCatMoveEnd")) return;

            gameManager.ShowTapText("OnClickLeftRope");
        });

        // ロープのアニメーション状態
        if (UserData.GetFlag("BossCatMoveEnd") && !UserData.GetFlag("CageMove"))
        {
            // Restores the rope pose on entry. If the cat has moved but the cage has not, MoveUp
            // plays; if the cage has moved but the rose is not yet taken, CageUpWait plays.
            ropeAnim.SetTrigger("MoveUp");
        }
        else if (UserData.GetFlag("BossCatMoveEnd") && UserData.GetFlag("CageMove") && !UserData.GetFlag("GetItemRose"))
        {
            ropeAnim.SetTrigger("CageUpWait");
        }

        // A separate if, so when the rose is taken and the cage is already down, CageDownWait
        // plays regardless of the branch above.
        if (UserData.GetFlag("GetItemRose") && UserData.GetFlag("CageDownAnimationEnd"))
        {
            ropeAnim.SetTrigger("CageDownWait");
        }

        isRead = true;

        ChangeImagesByFlag();

        yield return null;
    }

    private void Update()
    {
        // Acts only on the first frame after OnActiveLayout sets isRead.
        if (!isRead) return;

        // バラ入手後、檻が下りていなければ下ろす
        if (UserData.GetFlag("GetItemRose") && !UserData.GetFlag("CageDownAnimationEnd"))
        {
            // The rose is taken but CageDownAnimationEnd is not set yet, so MoveDown plays.
            // Because isRead is cleared below, a rose taken while staying in this room lowers the
            // cage on the room's next activation.
            ropeAnim.SetTrigger("MoveDown");
        }

        isRead = false;
    }

    /// <summary>
    /// フラグによる画像
    /// </summary>
    private void ChangeImagesByFlag()
    {

        // コートが移動しているか
        if (!UserData.GetFlag("CoatMove"))
        {
            //移動していない　ずらした位置に
            roomGO["Coat"].transform.localPosition = new Vector3(230, roomGO["Coat"].transform.localPosition.y, roomGO["Coat"].transform.localPosition.z);
        }
        else
        {
            //移動している　戻す
            roomGO["Coat"].transform.localPosition = new Vector3(0, roomGO["Coat"].transform.localPosition.y, roomGO["Coat"].transform.localPosition.z);
        }

        //ドライバーを入手済みか
        if (UserData.GetFlag("GetItemDriver"))
        {
            //ドライバー非表示
            roomGO["Driver"].SetActive(false);

            //ドライバーの穴表示
            roomGO["DriverHole"].SetActive(true);

        }

        // ケースの謎を解いたか
        if (UserData.GetFlag("R6CaseQuestQuestClear"))
        {
            //ケースのカバーを消滅させる。
            roomGO["CaseCover"].SetActive(false);
        }

        // ケースのバラを手に入れたか
        if (UserData.GetFlag("GetItemRose"))
        {
            //手に入れたミニバラ消滅
            roomGO["CaseRose"].SetActive(false);
        }

        //ローズを使用したら
        if (UserData.GetFlag("UseItemRose"))
        {
            //花瓶のバラを表示
            roomGO["Rose"].SetActive(true);
        }

        //ローズを変化させたら
        if (UserData.GetFlag("ChangeRose"))
        {
            // バラの画像を変更
            roomGO["Rose"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room6_Rose2");

            //Room6_Vase2花壺に置いた状態を表示
            roomGO["Vase"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("Room6_Vase2");
        }

        //クリスタルのバラ（ミニ）を手に入れているか
        if (UserData.GetFlag("GetCrystalRose"))
        {
            //バラを非表示
            roomGO["Rose"].SetActive(false);
        }
    }

    /// <summary>
    /// ドライバーを入手
    /// </summary>
    private void GetItemDriver()
    {
        // Grants item 7. There is no flag check here, but ChangeImagesByFlag deactivates Driver
        // once GetItemDriver is set.
        gameManager.GetItem(7);

        //ドライバーを入手済みにする。
        UserData.SetFlag("GetItemDriver", true);

        gameManager.ShowTapText("GetItemDriver");

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// コートの移動
    /// </summary>
    private void OnClickCoatMove()
    {
        // Toggles the coat: CoatMove true puts it at local x 0, false puts it at x 230. The rose
        // changes only on the move back. For example, with UseItemRose set, tap 1 sets CoatMove,
        // and tap 2 clears it, sets ChangeRose and plays a flash.
        if (!UserData.GetFlag("CoatMove"))
        {
            //コートを移動状態にする
            UserData.SetFlag("CoatMove", true);
        }
        else
        {
            //コートを初期状態にする
            UserData.SetFlag("CoatMove", false);

            // バラ使用済みでまだ変化していなければ変化させる
            if (UserData.GetFlag("UseItemRose") && !UserData.GetFlag("ChangeRose"))
            {
                // ChangeRose also makes DetailWallHoleController show Rose2 and VaseFront.
                UserData.SetFlag("ChangeRose", true);
                Sound.PlaySE("flash");
            }
        }

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// バラを入手
    /// </summary>
    private void GetItemRose()
    {
        // The case rose can be taken only after the case puzzle is solved.
        if (!UserData.GetFlag("R6CaseQuestQuestClear")) return;

        // Item 16 is the id DetailWallHoleController expects to be selected when the vase is
        // tapped.
        gameManager.GetItem(16);

        //バラを入手済みにする。
        UserData.SetFlag("GetItemRose", true);

        gameManager.ShowTapText("GetItemRose");

        // フラグによる画像
        ChangeImagesByFlag();
    }
}
