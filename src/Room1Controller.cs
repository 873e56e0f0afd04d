/*
 * Main view of room 1. OnActiveLayout marks no detail view as open, sets the right arrow, wires
 * each object to a close-up detail, the door or the white cat, and restores sprites from saved
 * flags. The closed door stays shut with a message until UseItemStatue is set. Opening it sets
 * OnClickDoor and swaps in the open door, and tapping the open door moves the player to room 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class Room1Controller : LayoutController {

    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    GameManager gameManager;
	public override System.Collections.IEnumerator OnActiveLayout()
	{        
        UserData.isDetail = false;
        ObjectController.GetAllGameObject (gameObject);
		roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary ();

        gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow ("R");

        ClickEvent.SetOnClickEvent (roomGO ["DoorOpen"], () => { 
            // The room number is stored in UserData before ChangeRoom receives it.
            UserData.nowRoomNumber = 3;
            gameManager.ChangeRoom (UserData.nowRoomNumber);
        });

        ClickEvent.SetOnClickEvent (roomGO ["FloorCrack"], () => { 
            gameManager.ShowDetail ("Floor");
        });

        ClickEvent.SetOnClickEvent (roomGO ["LampLeft"], () => { 
            gameManager.ShowDetail ("Lamp");
        });

        ClickEvent.SetOnClickEvent (roomGO ["StandLeft"], () => { 
            gameManager.ShowDetail ("StandLeft");
        });

        ClickEvent.SetOnClickEvent (roomGO ["StandRight"], () => { 
            gameManager.ShowDetail ("StandRight");
        });

        ClickEvent.SetOnClickEvent (roomGO ["DoorClose"], () => { 
            OnClickDoor ();
        });

        ClickEvent.SetOnClickEvent (roomGO ["WhiteCat"], () => { 
            OnClickWhiteCat ();
        });

        ChangeImagesByFlag ();
		yield return null;
	}

    /// <summary>
    /// Mirrors the same flags the detail views set and read, so changes made in a close-up appear
    /// here when the room reopens. UseItemJewel changes three sprites at once: both statues and the
    /// cat.
    /// </summary>
    void ChangeImagesByFlag() {
        if (UserData.GetFlag ("OnClickFloor")) {
            roomGO ["FloorCrack"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite ("Room1_FloorCrack2");
        }

        if (UserData.GetFlag ("OnClickDoor")) {
            roomGO ["DoorClose"].SetActive (false);
            roomGO ["DoorOpen"].SetActive (true);
        }

        if (UserData.GetFlag ("UseItemStatue")) {
            roomGO ["Statue"].SetActive (true);
        }

        if (UserData.GetFlag ("UseItemJewel")) {
            roomGO ["Statue"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite ("Room1_StandLeftStatue2");
            roomGO ["StandRightStatue"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite1.GetSprite ("Room1_StandRightStatue2");
            roomGO ["WhiteCat"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite4.GetSprite ("WhiteCat2");
        }

        if(UserData.GetFlag ("UseItemDriver_Lamp")) {
            roomGO ["LampLeft"].SetActive (false);
        }
    }

    void OnClickDoor() {
        // Without UseItemStatue, the door only shows the OnClickDoorClose text and keeps its
        // state.
        if(!UserData.GetFlag ("UseItemStatue")) {
            gameManager.ShowTapText ("OnClickDoorClose");
            return;
        }

        UserData.SetFlag ("OnClickDoor", true);
        Sound.PlaySE ("door_open");
        ChangeImagesByFlag ();
    }

    void OnClickWhiteCat() {
        // The cat's line switches from WhiteCat1 to WhiteCat2 once UseItemJewel is set.
        if (!UserData.GetFlag ("UseItemJewel")) {
            gameManager.ShowTapText ("WhiteCat1");
        } else {
            gameManager.ShowTapText ("WhiteCat2");
        }
    }
}
