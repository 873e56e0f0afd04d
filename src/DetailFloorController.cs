/*
 * Close-up of the floor crack. Tapping the crack sets OnClickFloor, which shows the broken crack
 * and reveals the key. Taking the key grants item 1 and sets GetItemKey. ChangeImagesByFlag
 * rebuilds these visuals from the flags each time the view opens, so progress persists across
 * visits.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetailFloorController : LayoutController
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

        // The close button hides the detail and plays the pyoko sound. Every detail view in this
        // set wires it the same way.
        ClickEvent.SetOnClickEvent (roomGO ["ButtonBatsu"], () => { 
            gameManager.HideDetail ();
            Sound.PlaySE ("pyoko");
        });

        ClickEvent.SetOnClickEvent (roomGO ["Crack1"], () => { 
            OnClickFloor ();
        });

        ClickEvent.SetOnClickEvent (roomGO ["Key"], () => { 
            GetItemKey ();
        });

        ChangeImagesByFlag ();
		yield return null;
	}

    /// <summary>
    /// The flags are applied in order, so once both are set the key that the first block re-enabled
    /// is hidden again by the second.
    /// </summary>
    void ChangeImagesByFlag() {
        if (UserData.GetFlag ("OnClickFloor")) {
            roomGO ["Crack1"].SetActive (false);
            roomGO ["Crack2"].SetActive (true);
            roomGO ["Key"].SetActive (true);
        }

        if (UserData.GetFlag ("GetItemKey")) {
            roomGO ["Key"].SetActive (false);
        }
    }

    void OnClickFloor() {
        UserData.SetFlag ("OnClickFloor", true);
        ChangeImagesByFlag ();
    }

    public void GetItemKey() {
        gameManager.GetItem (1);
        UserData.SetFlag ("GetItemKey", true);
        gameManager.ShowTapText ("GetItemKey");
        ChangeImagesByFlag ();
    }
}
