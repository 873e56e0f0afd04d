/*
 * Popup asking for a store rating. OnActiveLayout sets the text. For languages other than
 * Japanese, it also swaps the image and all three button sprites for versions from an overseas
 * atlas. Review opens the URL from URL.GetStoreURL, and NotShow records an opt-out through
 * UserData.SetGetNoReviewPopup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReviewController : LayoutController
{	
	public void Hide()
	{
		Destroy(gameObject);
	}

    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    AtlasSprite atlasSprite;
	public override System.Collections.IEnumerator OnActiveLayout()
	{
        ObjectController.GetAllGameObject (gameObject);
		popupGO = ObjectController.ObjectGO;

        var descriptionText = popupGO ["Text"].GetComponent<TMPro.TextMeshProUGUI> ();
        if(Initializer.language != "Japanese") {
            descriptionText.text = "Please give me a rating";
            // atlasSprite is created only on this branch, so SetImageOverseas must run after it
            // and never in the Japanese path.
            atlasSprite = new AtlasSprite ("Images/Overseas/GameUI_Texture_OverSeas");
            SetImageOverseas ();
        } else {
            descriptionText.text = "今後も楽しいアプリを\n提供していく為、\nアプリの評価をお願いします";
        }
		yield return null;
	}

    void SetImageOverseas() {
        popupGO ["Image"].GetComponent<Image> ().sprite = atlasSprite.GetSprite ("ReviewImage");
        popupGO ["ButtonReview"].GetComponent<Image> ().sprite = atlasSprite.GetSprite ("ButtonEvaluation");
        popupGO ["ButtonLater"].GetComponent<Image> ().sprite = atlasSprite.GetSprite ("ButtonLater");
        popupGO ["ButtonNotShow"].GetComponent<Image> ().sprite = atlasSprite.GetSprite ("ButtonNotShow");
    }

    public void OnClickButtonReview() {
        // The store page opens before Hide queues the popup for destruction.
        Application.OpenURL (URL.GetStoreURL ());
        Hide ();
    }

    public void OnClickButtonNotShow() {
        UserData.SetGetNoReviewPopup (true);
        Hide ();
    }
}
