/*
 * Opens a close-up view whose only control is a way back: activation gathers the layout's objects
 * into the roomGO lookup, marks the game as in detail view, clears the room arrows and wires the ×
 * button to hide the detail with a sound; ChangeImagesByFlag has no body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DetailBedBatController : LayoutController
{
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();
    private GameManager gameManager;
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        gameManager.SetArrow(string.Empty);

        //×ボタン
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            gameManager.HideDetail();
            Sound.PlaySE("pyoko", 1f);
        });

        ChangeImagesByFlag();
        yield return null;
    }

    private void ChangeImagesByFlag()
    {
    }
}
