/*
 * Drives the wall-hole close-up, where a rose is placed in a vase and later becomes a crystal
 * rose. Clicks on Vase, Rose2 and Still set UserData flags, and ChangeImagesByFlag redraws the
 * objects from those flags, including ChangeRose, which Room6Controller sets. Taking the crystal
 * rose fades a still image in over 1.5 s and shows the N arrow. Tapping the still fades it out,
 * and 1.7 s later the still and the arrows are hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailWallHoleController : LayoutController
{
    private GameManager gameManager = null;

    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject> { };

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

        // 花瓶押したとき
        ClickEvent.SetOnClickEvent(roomGO["Vase"], () => {
            UseItemRose();
        });

        // バラ押したとき
        ClickEvent.SetOnClickEvent(roomGO["Rose2"], () => {
            GetCrystalRose();
        });

        // スチル押したとき
        ClickEvent.SetOnClickEvent(roomGO["Still"], () => {
            StillFadeOut();
        });

        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// フラグによる画像
    /// </summary>
    private void ChangeImagesByFlag()
    {
        // アイテムバラ　使用済みなら
        if (UserData.GetFlag("UseItemRose"))
        {
            // The blocks run in order, so a later flag overrides an earlier one. With UseItemRose
            // and ChangeRose both set, Rose1 is shown and then hidden.
            roomGO["Rose1"].SetActive(true);
        }

        // バラが変化したなら
        if (UserData.GetFlag("ChangeRose"))
        {
            roomGO["Rose1"].SetActive(false);
            roomGO["Rose2"].SetActive(true);
            roomGO["VaseFront"].SetActive(true);
        }

        // クリスタルのバラを手に入れたなら
        if (UserData.GetFlag("GetCrystalRose"))
        {
            roomGO["Still"].SetActive(true);
            roomGO["Rose2"].SetActive(false);
        }

        // StillFadeOut指定時はStillを消す
        if (UserData.GetFlag("StillFadeOut"))
        {
            // Checked last, so once StillFadeOut is set the still stays hidden even though the
            // GetCrystalRose block showed it.
            roomGO["Still"].SetActive(false);
        }
    }

    /// <summary>
    /// バラのアイテム使用
    /// </summary>
    private void UseItemRose()
    {
        // 選択しているアイテムがローズじゃなかったら
        if (16 != UserData.selectedItem)
        {
            // フラグ上アイテム処理前なら
            if (!UserData.GetFlag("UseItemRose"))
            {
                // The selected item is not 16, the id Room6Controller grants for the case rose.
                // This hint shows only until the rose has been placed.
                gameManager.ShowTapText("UseItemRoseBefore");
            }
            return;
        }

        // アイテムを使用する
        gameManager.UseItem();
        UserData.SetFlag("UseItemRose", true);

        //テキストを表示
        gameManager.ShowTapText("UseItemRose");

        // フラグによる画像
        ChangeImagesByFlag();
    }

    /// <summary>
    /// クリスタルのバラをGETイベント
    /// </summary>
    private void GetCrystalRose()
    {
        //バラを手に入れた
        UserData.SetFlag("GetCrystalRose", true);

        // フラグによる画像
        ChangeImagesByFlag();

        // ChangeImagesByFlag has just activated Still, so the fade runs on an active object.
        StillFadeIn();
    }

    /// <summary>
    /// スチルのフェードイン
    /// </summary>
    private void StillFadeIn()
    {
        //一度実施したらもう実施しないよフラグ
        UserData.SetFlag("StillFadeIn", true);

        //フェードイン
        roomGO["Still"].GetComponent<SpriteRenderer>().DOFade(1, 1.5f);

        // Shows the N arrow while the still is up; StillFadeOutAfter hides the arrows again.
        gameManager.SetArrow("N");

        //効果音
        Sound.PlaySE("Katudon");
    }

    /// <summary>
    /// バラのフェードアウト
    /// </summary>
    private void StillFadeOut()
    {
        //一度実施したらもう実施しないよフラグ
        UserData.SetFlag("StillFadeOut", true);

        //フェードアウト
        roomGO["Still"].GetComponent<SpriteRenderer>().DOFade(0, 1.5f);

        // Waits 1.7 s, which is 0.2 s past the 1.5 s fade, before redrawing, so Still is
        // deactivated only after it is fully transparent.
        Invoke(nameof(StillFadeOutAfter), 1.7f);
    }

    /// <summary>
    /// フェード後に矢印処理
    /// </summary>
    private void StillFadeOutAfter()
    {
        //矢印を非表示
        gameManager.SetArrow("");

        // フラグによる画像
        ChangeImagesByFlag();
    }
}
