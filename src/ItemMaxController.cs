/*
 * Popup telling the player the inventory is full. OnActiveLayout writes the message, and Hide
 * destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemMaxController : LayoutController
{
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();
    
    public void View()
	{

	}

	public void Hide()
	{
		Destroy(gameObject);
	}

	public override System.Collections.IEnumerator OnActiveLayout()
	{
        ObjectController.GetAllGameObject (gameObject);
		popupGO = ObjectController.ObjectGO;

        var descriptionText = popupGO ["Text"].GetComponent<TMPro.TextMeshProUGUI> ();
        // Any language other than exactly "Japanese" gets the English text.
        if(Initializer.language != "Japanese") {
            descriptionText.text = "Items are full and can not be obtained";
        } else {
            descriptionText.text = "アイテムがいっぱいで\n入手できません";
        }

		yield return null;
	}
}
