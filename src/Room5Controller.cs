/*
 * Drives one room's clickable objects through saved flags: sliding the bed panel reveals the book
 * (item 4), the octopus appears once UseItemJewel is set and swaps item 3 for item 6, item 8 on
 * the picture reveals a hidden number, and clearing the safe code replaces the safe with a poster
 * giving item 18. Every action sets a flag and calls ChangeImagesByFlag, which redraws from all
 * flags, so entering the room restores the same state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Room5Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("L");

        //壁のベッド拡大
        ClickEvent.SetOnClickEvent(roomGO["Bed"], () =>
        {
            // The bed close-up opens only while item 15 is selected.
            if (UserData.selectedItem != 15) return;
            gameManager.ShowDetail("BedBat");
        });

        //金庫
        ClickEvent.SetOnClickEvent(roomGO["SafeClose"], () =>
        {
            // The safe close-up opens with no flag or item check.
            gameManager.ShowDetail("SafeQuest");
        });

        //ベッドスライド
        ClickEvent.SetOnClickEvent(roomGO["SlideLeftClose"], () =>
        {
            OnClickBedSlide();
        });

        //本
        ClickEvent.SetOnClickEvent(roomGO["Book"], () =>
        {
            GetItemBook();
        });

        //タコつぼ
        ClickEvent.SetOnClickEvent(roomGO["Octopus"], () =>
        {
            UseItemVase();
        });

        //数字が隠されていた絵
        ClickEvent.SetOnClickEvent(roomGO["Picture"], () =>
        {
            UseItemKnife();
        });

        //ポスター
        ClickEvent.SetOnClickEvent(roomGO["Poster"], () =>
        {
            GetItemPoster();
        });

        //白猫
        ClickEvent.SetOnClickEvent(roomGO["WhiteCat"], () =>
        {
            gameManager.ShowTapText("WhiteCat3");
        });

        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("OnClickBedSlide"))
        {
            roomGO["SlideLeftClose"].SetActive(false);
            roomGO["SlideLeftOpen"].SetActive(true);
            roomGO["Book"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemBook"))
        {
            roomGO["Book"].SetActive(false);
        }

        // UseItemJewel is set by Room3Controller, so placing the jewel there changes this room
        // too: the open slide is hidden and the octopus shown.
        if (UserData.GetFlag("UseItemJewel"))
        {
            roomGO["SlideLeftOpen"].SetActive(false);
            roomGO["Octopus"].SetActive(true);
        }

        if (UserData.GetFlag("UseItemVase"))
        {
            roomGO["Octopus"].SetActive(false);
        }

        if (UserData.GetFlag("UseItemKnife"))
        {
            roomGO["PictureNumber"].SetActive(true);
        }

        // On later entries the number is shown at full alpha at once; the two-second fade happens
        // only on the visit where the knife is used.
        if (UserData.GetFlag("PictureNumberFadeIn"))
        {
            roomGO["PictureNumber"].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }

        // The safe flag is set by DetailSafeQuestController, so the poster shows here once that
        // code has been entered.
        if (UserData.GetFlag("R5SafeQuestQuestClear"))
        {
            roomGO["SafeClose"].SetActive(false);
            roomGO["Poster"].SetActive(true);
        }

        if (UserData.GetFlag("GetItemPoster"))
        {
            roomGO["Poster"].SetActive(false);
        }
    }

    private void OnClickBedSlide()
    {
        UserData.SetFlag("OnClickBedSlide", true);
        ChangeImagesByFlag();
    }

    private void GetItemBook()
    {
        gameManager.GetItem(4); //本をゲットする
        UserData.SetFlag("GetItemBook", true);
        gameManager.ShowTapText("GetItemBook");
        ChangeImagesByFlag();
    }

    private void UseItemVase()
    {
        if (UserData.selectedItem != 3)
        {
            gameManager.ShowTapText("UseItemVaseBefore");
            return;
        }
        gameManager.UseItem(true);
        UserData.SetFlag("UseItemVase", true);
        gameManager.ShowTapText("UseItemVase");
        // Example: with item 3 selected, the tap consumes it, sets UseItemVase, then GetItemInk
        // gives item 6 and its refresh hides the octopus.
        GetItemInk();
    }

    private void GetItemInk()
    {
        gameManager.GetItem(6); //タコの墨をゲットする
        UserData.SetFlag("GetItemInk", true);
        ChangeImagesByFlag();
    }

    private void UseItemKnife()
    {
        // Any other item does nothing here, not even a hint text.
        if (UserData.selectedItem != 8) return;
        gameManager.UseItem(true); //ナイフを消費
        UserData.SetFlag("UseItemKnife", true); //8832の絵にナイフを刺したフラグをつける
        Sound.PlaySE("Dig_in", 1f);
        // The refresh runs before PictureNumberFadeIn so the number object is active before the
        // fade starts, while the fade flag is still unset, so its colour is not snapped to full
        // alpha ahead of the tween.
        ChangeImagesByFlag();
        PictureNumberFadeIn();
    }

    private void PictureNumberFadeIn()
    {
        UserData.SetFlag("PictureNumberFadeIn", true);
        // DOFade tweens only the alpha to 1 over two seconds, starting from whatever alpha the
        // sprite has.
        roomGO["PictureNumber"].GetComponent<SpriteRenderer>().DOFade(1.0f, 2f);
    }

    private void GetItemPoster()
    {
        gameManager.GetItem(18); //ポスターをゲットする
        UserData.SetFlag("GetItemPoster", true);
        gameManager.ShowTapText("GetItemPoster");
        ChangeImagesByFlag();
    }
}
