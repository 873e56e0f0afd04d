/*
 * Popup offering a hint in exchange for watching a video. Confirming closes it, stops all sound
 * effects, calls StopBGM with 0.5 and then requests the rewarded video through AdController.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowMovieController : LayoutController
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
        if(Initializer.language != "Japanese") {
            descriptionText.text = "Read the video and read the tips";
        } else {
            descriptionText.text = "動画を視聴して\nヒントを見ますか？";
        }

		yield return null;
	}

    public void OnClickShow()
	{
        Hide ();
        // Sound is stopped before ShowMovieAd, so no game audio is left playing when the video is
        // requested.
        Sound.StopAllSE ();
        Sound.StopBGM (0.5f);
        AdController.ShowMovieAd();
    }
}
