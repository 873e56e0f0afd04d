/*
 * When the title logo animation ends, a play count divisible by 3 (0, 3, 6, and so on) opens the
 * review popup unless the player opted out, in which case nothing is shown. Any other count shows
 * the full-screen ad.
 */
using UnityEngine;

public class LogoAnimationController : MonoBehaviour
{
	TitleManager titleManager;

	// Use this for initialization
	void Start()
	{
        titleManager = GameObject.Find ("TitleManager").GetComponent<TitleManager>();
	}

	void EndAnimation()
	{
        if(UserData.GetPlayCount () % 3 == 0) {
            ShowReviewPopup();
        } else {
            ShowCompanyAd ();
        }
	}

    void ShowCompanyAd() {
        AdController.ShowCompanyAd ();
    }

    void ShowReviewPopup() {
        if(UserData.IsGetNoReviewPopup()) {
            return;
        }
        titleManager.OpenPopupReview ();
    }
}
