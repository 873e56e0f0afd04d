/*
 * Drives one room's clickable objects through an item chain kept in saved flags: placing the jewel
 * (item 5) lights the candles and fire, item 9 on the meat spot gives item 10, feeding that to the
 * crow sends it away and unlocks the wooden box, and item 12 on the fire reveals an opener that
 * gives item 14. Each action sets a flag and then calls ChangeImagesByFlag, which rebuilds the
 * scene from all flags, so the same method restores the room on entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Room3Controller : LayoutController
{
    /// <summary>
    /// Static and replaced from ObjectController.ObjectGO on each activation, so it points at the
    /// objects of the latest layout.
    /// </summary>
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("BR");

        //クエストパネル（隠しパネル）
        ClickEvent.SetOnClickEvent(roomGO["QuestPanel"], () =>
        {
            if (UserData.GetFlag("R3WallQuestClear")) return;
            gameManager.ShowDetail("WallQuest");
        });

        //絵
        ClickEvent.SetOnClickEvent(roomGO["Picture2"], () =>
        {
            // The picture close-up opens only while item 15 is selected; any other tap does
            // nothing.
            if (UserData.selectedItem != 15) return;
            gameManager.ShowDetail("PictureBat");
        });

        //箱
        ClickEvent.SetOnClickEvent(roomGO["BoxBase"], () =>
        {
            if (!UserData.GetFlag("CrowMove")) return;
            gameManager.ShowDetail("WoodBoxQuest");
        });

        //草物
        ClickEvent.SetOnClickEvent(roomGO["Picture1"], () =>
        {
            UseItemJewel();
        });

        //カバー
        ClickEvent.SetOnClickEvent(roomGO["Cover"], () =>
        {
            OnClickCoverMove();
        }, true);

        //肉
        ClickEvent.SetOnClickEvent(roomGO["Meat1"], () =>
        {
            UseItemSource();
        });

        //烏
        ClickEvent.SetOnClickEvent(roomGO["Crow"], () =>
        {
            UseItemMeat();
        });

        //焚火棒
        ClickEvent.SetOnClickEvent(roomGO["Fire"], () =>
        {
            UseItemRod();
        });

        //箱の中のオープナー
        ClickEvent.SetOnClickEvent(roomGO["Opener"], () =>
        {
            GetItemOpener();
        });

        // UseItemJewel itself does not set ShowCrow; here the crow flag is derived from the jewel
        // flag when the room is entered.
        if (UserData.GetFlag("UseItemJewel"))
        {
            UserData.SetFlag("ShowCrow", true);
        }

        if (UserData.GetFlag("UseItemRod"))
        {
            // Once the fire has been used, the opener's Animator is switched off so its animation
            // no longer runs on later visits.
            roomGO["Opener"].GetComponent<Animator>().enabled = false;
        }

        // The cover flag is cleared on every entry, so the slide cover starts at height 0 each
        // visit whatever state it was left in.
        UserData.SetFlag("OnClickCoverMove", false);
        ChangeImagesByFlag();
        yield return null;


    }

    /// <summary>
    /// Flags are applied in a set order and later checks override earlier ones: CrowMove hides a
    /// crow that ShowCrow just showed, and GetItemOpener hides an opener that UseItemRod just
    /// showed.
    /// </summary>
    public void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemJewel")) //宝石が使われているなら
        {
            roomGO["Picture1"].SetActive(false); //草物を非表示
            roomGO["Picture2"].SetActive(true); //痕を表示
            roomGO["CandleFireLeft"].SetActive(true); //炎左を表示
            roomGO["CandleFireRight"].SetActive(true); //炎右を表示

            roomGO["Fire"].SetActive(true);
        }

        if (UserData.GetFlag("ShowCrow"))
        {
            roomGO["Crow"].SetActive(true);
        }

        // The cover toggles between y 0 and y 100, keeping its x and z.
        if (!UserData.GetFlag("OnClickCoverMove"))
        {
            roomGO["Cover"].transform.localPosition = new Vector3(roomGO["Cover"].transform.localPosition.x, 0, roomGO["Cover"].transform.localPosition.z);

        }
        else
        {
            roomGO["Cover"].transform.localPosition = new Vector3(roomGO["Cover"].transform.localPosition.x, 100, roomGO["Cover"].transform.localPosition.z);
        }

        if (UserData.GetFlag("GetItemMeat")) //肉を取ったなら
        {
            roomGO["Meat1"].SetActive(false); //肉を非表示
        }

        if (UserData.GetFlag("UseItemMeat")) //カラスに肉を与えたなら
        {
            roomGO["Crow"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("Room3_Crow3");
        }

        if (UserData.GetFlag("CrowMove")) //クエストをクリアしたなら
        {
            roomGO["Crow"].SetActive(false); //カラスを非表示
        }

        if (UserData.GetFlag("R3WoodBoxQuestQuestClear")) //木箱クエストクリア
        {
            roomGO["BoxClose"].SetActive(false);  //木箱close非表示
            roomGO["BoxOpen"].SetActive(true); //木箱open表示
        }

        if (UserData.GetFlag("UseItemRod"))　//焚火棒を叩いたなら
        {
            roomGO["Opener"].SetActive(true); //木の栓を表示
        }

        if (UserData.GetFlag("GetItemOpener"))　//木の栓を取得
        {
            roomGO["Opener"].SetActive(false);  //木の栓を非表示
        }
    }

    private void UseItemJewel()
    {
        // A wrong item only shows a hint and sets nothing, so the jewel can be tried again.
        if (UserData.selectedItem != 5) //宝石以外が選択されていたら
        {
            gameManager.ShowTapText("UseItemJewelBefore"); //欠片の説明文表示
            return;
        }
        gameManager.UseItem(true); //宝石を消費
        UserData.SetFlag("UseItemJewel", true); //宝石凹みに宝石セットフラグをつける。
        gameManager.ShowTapText("UseItemJewel");
        ChangeImagesByFlag();
    }

    private void OnClickCoverMove()
    {
        if (!UserData.GetFlag("OnClickCoverMove")) //スライド蓋が右にずれていなかったら
        {
            UserData.SetFlag("OnClickCoverMove", true); //スライド蓋右にずれているフラグをつける
        }
        else　//スライド蓋が右にずれていたら
        {
            UserData.SetFlag("OnClickCoverMove", false); //スライド蓋右にずれていないフラグをつける
        }
        ChangeImagesByFlag();
    }

    private void UseItemSource()
    {
        if (UserData.selectedItem != 9) //訳あり肉以外が選択されていたら
        {
            gameManager.ShowTapText("UseItemSourceBefore"); //肉の細切れの説明文表示
            return;
        }
        gameManager.UseItem(true); //訳あり肉を消費
        UserData.SetFlag("UseItemSource", true); //肉の細切れセットフラグをつける。
        // Example: with item 9 selected, the tap consumes it, sets UseItemSource, then gives item
        // 10 and hides the meat object.
        GetItemMeat();
    }

    private void GetItemMeat()
    {
        gameManager.GetItem(10); //肉をゲット。
        UserData.SetFlag("GetItemMeat", true); //肉を手に入れているフラグをつける。
        gameManager.ShowTapText("GetItemMeat");
        ChangeImagesByFlag();
    }

    private void UseItemMeat()
    {
        if (UserData.selectedItem != 10) //肉以外が選択されていたら
        {
            // On a wrong item the crow sprite switches to Room3_Crow2 and a hint text shows, but
            // no flag is set.
            roomGO["Crow"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("Room3_Crow2"); //生肉を持っているカラスを表示
            gameManager.ShowTapText("UseItemMeatBefore"); //ひらめいた文章の説明文表示
            return;
        }
        gameManager.UseItem(true); //肉を消費
        UserData.SetFlag("UseItemMeat", true); //カラスに肉を与えたフラグをつける
        gameManager.ShowTapText("UseItemMeat");
        ChangeImagesByFlag(); //背景を切り替える。
        // Invoke finds CrowMove by its name one second later, so renaming that method stops the
        // crow from leaving without any compile error.
        Invoke("CrowMove", 1f);
    }

    private void CrowMove()
    {
        // The flag is set as the tween starts and no refresh follows, so the crow slides to (-300,
        // 100) over one second and is hidden by ChangeImagesByFlag only on a later refresh.
        UserData.SetFlag("CrowMove", true); //カラスが移動し、クエストをクリアしているフラグをつける
        roomGO["Crow"].transform.DOLocalMove(new Vector3(-300, 100, roomGO["Crow"].transform.localPosition.z), 1f);
    }

    private void UseItemRod()
    {
        if (UserData.selectedItem != 12) //焚き木以外が選択されていたら
        {
            return;
        }
        gameManager.UseItem(true); //焚き木を消費
        UserData.SetFlag("UseItemRod", true); //焚火棒を叩いたフラグをつける。
        gameManager.ShowTapText("UseItemRod");
        ChangeImagesByFlag();
    }

    private void GetItemOpener()
    {
        gameManager.GetItem(14); //焚火棒の栓を獲得
        UserData.SetFlag("GetItemOpener", true); //焚火棒の栓を獲得しているフラグをつける。
        gameManager.ShowTapText("GetItemOpener");
        ChangeImagesByFlag();
    }
}
