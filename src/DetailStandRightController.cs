/*
 * Close-up of the right stand. The close button returns to the room, and Eye opens the StatueRight
 * detail only while item 15 is selected.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetailStandRightController : LayoutController
{
    GameManager gameManager;
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    public override System.Collections.IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary();

        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow("");

        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => {
            gameManager.HideDetail();
            Sound.PlaySE("pyoko");
        });

        ClickEvent.SetOnClickEvent(roomGO["Eye"], () => {
            if (UserData.selectedItem != 15) {
                return;
            }
            gameManager.ShowDetail("StatueRight");
        });

        ChangeImagesByFlag();
        yield return null;
    }

    void ChangeImagesByFlag() {
        // This flag is read each time the view opens. Once UseItemJewel is set, Statue2 replaces
        // Statue1 on every later visit.
        if (UserData.GetFlag("UseItemJewel")) {
            roomGO["Statue1"].SetActive(false);
            roomGO["Statue2"].SetActive(true);
        }
    }
}
