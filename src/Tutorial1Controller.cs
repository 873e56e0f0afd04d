/*
 * Tutorial popup that records TutorialFinish in UserData when tapped, before the popup is
 * destroyed.
 */
using UnityEngine;

public class Tutorial1Controller : LayoutController
{
    public Tutorial1Controller () {
        
    }

	public void Hide()
	{
		Destroy(gameObject);
	}

	public override System.Collections.IEnumerator OnActiveLayout()
	{
        ObjectController.GetAllGameObject (gameObject);
		yield return null;
	}

    public void OnClickTutorial() {
        Finish ();
    }

    void Finish() {
        UserData.SetFlag ("TutorialFinish", true);
        Hide ();
    }
}
