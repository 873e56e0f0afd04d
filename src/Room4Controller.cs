/*
 * Drives one room's clickable objects through saved flags: once the book-order puzzle is cleared
 * the dropped book appears, a first tap changes it and a second gives item 5 once; the slide door
 * and vase are one-tap changes, the vase giving item 3. Every action sets a flag and then calls
 * ChangeImagesByFlag, which redraws the room from all flags on entry and after each change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Room4Controller : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = false;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("LR");

        //本棚
        ClickEvent.SetOnClickEvent(roomGO["BookShelfBack"], () =>
        {
            // Stores room 6 as the current room and passes that same value to ChangeRoom.
            UserData.nowRoomNumber = 6;
            gameManager.ChangeRoom(UserData.nowRoomNumber);
        });

        //クエスト本棚
        ClickEvent.SetOnClickEvent(roomGO["BookQuest"], () =>
        {
            if (UserData.GetFlag("R4BookShelfQuestClear")) return;
            gameManager.ShowDetail("BookShelfQuest");
        });

        //落とした本
        ClickEvent.SetOnClickEvent(roomGO["DropBook"], () =>
        {
            // The flag key is spelled OnClickDorpBook here and in both other uses, so any new use
            // must match it exactly.
            if (!UserData.GetFlag("OnClickDorpBook"))
            {
                OnClickDropBook();
            } else
            {
                GetItemJewel();
            }
           
        });

        ClickEvent.SetOnClickEvent(roomGO["SlideDoor"], () =>
        {
            OnClickBookShelfSlideDoor();
        });

        ClickEvent.SetOnClickEvent(roomGO["Vase"], () =>
        {
            GetItemVase();
        });

        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
        if (UserData.GetFlag("UseItemBook")) //本を本棚に入れているのなら
        {
            roomGO["BookQuest"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("Room4_Book2"); //本を本棚に移す。
        }

        // Checked after UseItemBook so the cleared-shelf picture replaces the one showing the
        // placed book.
        if (UserData.GetFlag("R4BookShelfQuestClear")) //本棚の本の順番をクリアしていたら
        {
            roomGO["BookQuest"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("Room4_Book3"); //本棚の本の順番を塞がっていた状態から開かれた状態に変更
            roomGO["BookRight"].SetActive(false);
            roomGO["DropBook"].SetActive(true);
        }

        if (UserData.GetFlag("OnClickDorpBook")) //本の本棚に入れた本を落としたのなら
        {
            roomGO["DropBook"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("Room4_DropBook2"); //落とした本を取りやすい状態に変える。
        }

        // Checked after OnClickDorpBook so Room4_DropBook3 wins over Room4_DropBook2 once the
        // jewel is taken.
        if (UserData.GetFlag("GetItemJewel")) //本の本棚に入れた本を落として取れる宝石をゲットしているのなら
        {
            roomGO["DropBook"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite2.GetSprite("Room4_DropBook3"); //落とした本を宝石を疑えない感じに変える
        }

        if (UserData.GetFlag("OnClickBookShelfSlideDoor")) //本棚のスライド扉をクリックしたのなら
        {
            // Moves the door to x 160, keeping y and z; no path here moves it back.
            roomGO["SlideDoor"].transform.localPosition = new Vector3(160, roomGO["SlideDoor"].transform.localPosition.y, roomGO["SlideDoor"].transform.localPosition.z);

        }

        if (UserData.GetFlag("GetItemVase"))
        {
            roomGO["Vase"].SetActive(false);
        }

        // Once R3WallQuestClear is set, the moving shelf object is replaced by BookShelfBack,
        // whose tap leads to room 6.
        if (UserData.GetFlag("R3WallQuestClear"))
        {
            roomGO["BookShelfMoveObject"].SetActive(false);
            roomGO["BookShelfBack"].SetActive(true);
        }

    }

    private void OnClickDropBook()
    {
        UserData.SetFlag("OnClickDorpBook", true);
        ChangeImagesByFlag();
    }

    private void GetItemJewel()
    {
        // Makes the jewel a one-time pickup even though the dropped book stays clickable.
        if (UserData.GetFlag("GetItemJewel")) return;
        gameManager.GetItem(5);
        UserData.SetFlag("GetItemJewel", true);
        gameManager.ShowTapText("GetItemJewel");
        ChangeImagesByFlag();
    }



    private void OnClickBookShelfSlideDoor()
    {
        UserData.SetFlag("OnClickBookShelfSlideDoor", true);
        ChangeImagesByFlag();
    }

    private void GetItemVase()
    {
        gameManager.GetItem(3);
        UserData.SetFlag("GetItemVase", true);
        gameManager.ShowTapText("GetItemVase");
        ChangeImagesByFlag();
    }
}
