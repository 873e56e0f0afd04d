/*
 * Popup shown when an item is picked up. OnActiveLayout looks up GameManager and ItemSetting, then
 * ChangeImage shows the sprite and name for gameManager.popItemNumber. Items flagged isSynthesis
 * get a pointer-down trigger on their image. Tapping it with the partner item selected removes
 * both items, grants the combined one, records a flag and closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class GetItemController : LayoutController {
	GameManager gameManager;
	Room1Controller roomController;

	ItemSettingBase itemData;
	ItemSetting itemSetting;

    Image itemImage;
    TMPro.TextMeshProUGUI itemName;
    TMPro.TextMeshProUGUI itemText;

    int count = 0;

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

	public void View (int _itemNumber) {
				
    }

	public void Hide()
	{
        gameManager.GO ["TextArea"].SetActive (false);
        gameManager.showPopup = false;
		Destroy(gameObject);
	}

	public override System.Collections.IEnumerator OnActiveLayout()
	{        
        ObjectController.GetAllGameObject (gameObject);
		popupGO = ObjectController.ObjectGO;
        
        gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
        itemSetting = GameObject.Find ("ItemSetting").GetComponent<ItemSetting>();

        itemImage = popupGO ["Item"].GetComponent<Image>();
        itemName = popupGO ["ItemName"].GetComponent<TMPro.TextMeshProUGUI>();
        ChangeImage (gameManager.popItemNumber);
		yield return null;
	}

    void ChangeImage(int _itemNumber) {
        itemData = itemSetting.GetItemData (_itemNumber);

        // itemGetSP is indexed by the item number itself, so it needs an entry at every item
        // number that can be shown.
        itemImage.sprite = itemSetting.itemGetSP [_itemNumber];
        itemImage.SetNativeSize();
        itemName.text = itemData.itemName;

        if (itemData.isSynthesis) {
            AddClickEvent ();
        }
    }

    void AddClickEvent() {
        var trigger = popupGO ["Item"].AddComponent<EventTrigger>();
        trigger.triggers = new System.Collections.Generic.List<EventTrigger.Entry>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback.AddListener((x) => { OnClickEvent(); });

        trigger.triggers.Add (entry);
    }

    void OnClickEvent() {
        ItemSynthesis ();
    }

    void ItemSynthesis() {
        // If anything other than the partner item is selected, the tap does nothing.
        if(UserData.selectedItem != itemData.synthesisNumber) {
            return;
        }

        // Hide runs first, hiding the text area and clearing showPopup before the inventory
        // changes.
        Hide ();

        gameManager.LostItem (itemData.itemNumber);
        gameManager.LostItem (itemData.synthesisNumber);
        gameManager.GetItem (itemData.completionNumber);

        // The flag name is built from the result's number; for example, completionNumber 13 gives
        // "ItemSynthesis13Get".
        UserData.SetFlag ("ItemSynthesis" + itemData.completionNumber + "Get", true);

        // The combined item becomes popItemNumber. Only result 13 also shows the GetItemBlowpipe
        // text.
        gameManager.popItemNumber = itemData.completionNumber;
        if (itemData.completionNumber == 13) {
            gameManager.ShowTapText ("GetItemBlowpipe");
        }
    }
}
