/*
 * Popup showing the story so far. OnActiveLayout writes the synopsis in Japanese or English. For
 * languages other than Japanese, it also loads an overseas atlas and swaps in the PreviousImage
 * sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SynopsisController : LayoutController
{
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();
    
    public void View()
	{

	}

	public void Hide()
	{
		Destroy(gameObject);
	}

    AtlasSprite atlasSprite;
	public override System.Collections.IEnumerator OnActiveLayout()
	{
        ObjectController.GetAllGameObject (gameObject);
		popupGO = ObjectController.ObjectGO;
        var descriptionText = popupGO ["Text"].GetComponent<TMPro.TextMeshProUGUI> ();
        if(Initializer.language != "Japanese") {
            // The atlas is created before SetImageOverseas, which reads it.
            atlasSprite = new AtlasSprite ("Images/Overseas/Other2_Texture_Overseas");
            SetImageOverseas ();
            descriptionText.text = "A white cat that was misunderstood by the pirates and caught.\n\nThe white cat escaped safely from the pirate ship,With Mr.Mouse you met there If I were wandering the sea to go home on a boat.";
        } else {
            descriptionText.text = "海賊たちに勘違いをされ捕まってしまった白ねこ。 \n\n海賊船から無事に脱出したが、そこで出会ったねずみくんと一緒にボートで帰ろうと海を彷徨っていたら・・。";
        }

		yield return null;
	}

    void SetImageOverseas() {
        popupGO ["Image"].GetComponent<Image> ().sprite = atlasSprite.GetSprite ("PreviousImage");
        // SetNativeSize resizes the Image to match the newly assigned sprite.
        popupGO ["Image"].GetComponent<Image> ().SetNativeSize ();
    }
}
