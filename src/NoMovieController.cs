/*
 * Popup saying no video is available right now. OnActiveLayout writes the message in English
 * unless Initializer.language is exactly "Japanese", and Hide destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NoMovieController : LayoutController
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

        // The popup layout needs a child named Text with a TextMeshProUGUI component, or this
        // lookup fails.
        var descriptionText = popupGO ["Text"].GetComponent<TMPro.TextMeshProUGUI> ();
        if(Initializer.language != "Japanese") {
            descriptionText.text = "Please see again later";
        } else {
            descriptionText.text = "ただいま見れる動画はありません\n時間をおいてから\n再度お試しください";
        }

		yield return null;
	}
}
