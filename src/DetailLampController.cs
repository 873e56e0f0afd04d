/*
 * Close-up of the wall lamp. Tapping the screw works only while item 7 is selected: it consumes
 * the item, sets UseItemDriver_Lamp, hides the screw and, one second later, grants item 11 and
 * sets GetItemLamp. ChangeImagesByFlag restores screw and lamp visibility from these flags
 * whenever the view opens.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetailLampController : LayoutController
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

        ClickEvent.SetOnClickEvent (roomGO ["Screw"], () => { 
            UseItemDriver_Lamp ();
        });

        ChangeImagesByFlag ();
		yield return null;
	}

    void ChangeImagesByFlag() {
        if (UserData.GetFlag ("UseItemDriver_Lamp")) {
            roomGO ["Screw"].SetActive (false);
        }

        if (UserData.GetFlag ("GetItemLamp")) {
            roomGO ["Lamp"].SetActive (false);
        }
    }

    void UseItemDriver_Lamp() {
        // With any other item selected, tapping the screw does nothing.
        if(UserData.selectedItem != 7) {
            return;
        }

        gameManager.UseItem (false);
        UserData.SetFlag ("UseItemDriver_Lamp", true);
        Sound.PlaySE ("driver");
        ChangeImagesByFlag ();
        // Invoke finds GetItemLamp by name, so renaming that method breaks this delayed call
        // without any compile error.
        Invoke ("GetItemLamp", 1f);
    }

    public void GetItemLamp() {
        gameManager.GetItem (11);
        UserData.SetFlag ("GetItemLamp", true);
        gameManager.ShowTapText ("GetItemLamp");
        ChangeImagesByFlag ();
    }
}
