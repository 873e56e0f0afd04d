/*
 * Opens the magic-square close-up. It flags detail mode, maps child objects by name, hides the
 * arrows and wires the ButtonBatsu close button to HideDetail plus a sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailMagicSquareController : LayoutController
{
    private GameManager gameManager = null;

    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject> { };

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        //配下に存在するGameObjectを全て取得
        ObjectController.GetAllGameObject(gameObject);

        // Reassigns the static map on each activation, so the ButtonBatsu lookup below finds this
        // layout's objects.
        roomGO = ObjectController.ObjectGO;

        ObjectController.HideDictionary();

        //Initializeを参照
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

        //矢印を非表示
        gameManager.SetArrow("");

        //各GameObjectにHandlerを登録
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () => {
            gameManager.HideDetail();
            Sound.PlaySE("pyoko");
        });

        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// フラグによる画像
    /// </summary>
    private void ChangeImagesByFlag()
    {

    }
}
