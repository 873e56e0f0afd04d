/*
 * Close-up of the left stand. Placing the statue requires item 2 to be selected; it uses the item,
 * sets UseItemStatue and shows Statue1. Tapping Eye with item 15 selected opens the StatueLeft
 * detail.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetailStandLeftController : LayoutController
{
	GameManager gameManager;
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	public override System.Collections.IEnumerator OnActiveLayout()
	{
        UserData.isDetail = true;
        ObjectController.GetAllGameObject (gameObject);
		roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary ();

        gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow ("");

        ClickEvent.SetOnClickEvent (roomGO ["ButtonBatsu"], () => { 
            gameManager.HideDetail ();
            Sound.PlaySE ("pyoko");
        });

        // With any other item selected, tapping Eye does nothing.
        ClickEvent.SetOnClickEvent (roomGO ["Eye"], () => { 
            if(UserData.selectedItem != 15) {
                return;
            }
            gameManager.ShowDetail ("StatueLeft");
        });

        ClickEvent.SetOnClickEvent (roomGO ["Stand"], () => { 
            UseItemStatue ();
        });

        ChangeImagesByFlag ();
		yield return null;
	}

    void ChangeImagesByFlag() {
        if (UserData.GetFlag ("UseItemStatue")) {
            roomGO ["Statue1"].SetActive (true);
        }

        // This check runs after the UseItemStatue check, so Statue2 replaces Statue1 when both
        // flags are set.
        if (UserData.GetFlag ("UseItemJewel")) {
            roomGO ["Statue1"].SetActive (false);
            roomGO ["Statue2"].SetActive (true);
        }
    }

    void UseItemStatue() {
        if(UserData.selectedItem != 2) {
            return;
        }

        gameManager.UseItem (true);
        UserData.SetFlag ("UseItemStatue", true);
        gameManager.ShowTapText ("UseItemStatue");
        ChangeImagesByFlag ();
    }
}
