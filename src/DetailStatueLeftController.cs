/*
 * Close-up of the left statue. OnActiveLayout marks a detail view as open and sets an empty arrow
 * mode. It wires only the close button, which hides the detail and plays the pyoko sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetailStatueLeftController : LayoutController
{
	GameManager gameManager;
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

	public override System.Collections.IEnumerator OnActiveLayout()
	{
        UserData.isDetail = true;
        ObjectController.GetAllGameObject (gameObject);
		roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary ();

        gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow ("");

        ClickEvent.SetOnClickEvent (roomGO ["ButtonBatsu"], () => { 
            gameManager.HideDetail ();
            Sound.PlaySE ("pyoko");
        });

        ChangeImagesByFlag ();
		yield return null;
	}

    void ChangeImagesByFlag() {
        
    }
}
