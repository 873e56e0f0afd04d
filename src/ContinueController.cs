/*
 * Confirmation popup for discarding saved progress. OnActiveLayout fills in the text in English or
 * Japanese. Yes wipes PlayerPrefs and loads MangaScene, and No only closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class ContinueController : LayoutController
{
	public void Hide()
	{
		Destroy(gameObject);
	}

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

	public override System.Collections.IEnumerator OnActiveLayout()
	{
        ObjectController.GetAllGameObject (gameObject);
		popupGO = ObjectController.ObjectGO;

        var descriptionText = popupGO ["Text"].GetComponent<TMPro.TextMeshProUGUI> ();
        if(Initializer.language != "Japanese") {
            descriptionText.text = "May I erase the data in the middle of the game?";
        } else {
            descriptionText.text = "途中までの保存データがあります。\n最初から始める場合保存データは\n削除されます。\nよろしいですか？";
        }

		yield return null;
	}

	public void OnClickButtonYes()
	{
		Hide();
        // Deletes every PlayerPrefs key, not only game progress. Unity defers the Destroy in Hide
        // to the end of the frame, so these calls still run.
        PlayerPrefs.DeleteAll ();
        LayoutController.ChangeScene ("MangaScene");
	}

	public void OnClickButtonNo()
	{
		Hide ();
	}
}
