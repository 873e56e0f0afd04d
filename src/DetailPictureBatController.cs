/*
 * Shows the close-up of the bat picture. It only sets the detail-view state, gathers the layout's
 * objects, clears the arrow and wires the close button. Its flag step changes nothing, so the view
 * stays as loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DetailPictureBatController : LayoutController
{
    private GameManager gameManager;
    private static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject>();

    #region LayoutController
    /// <summary>
    /// Layoutが有効になった際のデータロード等の初期化処理
    /// </summary>
    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;
        // オブジェクト取得
        ObjectController.GetAllGameObject(gameObject);
        roomGO = ObjectController.ObjectGO;
        ObjectController.HideDictionary();

        // コンポーネントの取得
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        // The empty string is passed so that no navigation arrow is set while this close-up is
        // open.
        gameManager.SetArrow("");

        // クリックイベントの追加
        ClickEvent.SetOnClickEvent(roomGO["ButtonBatsu"], () =>
        {
            gameManager.HideDetail();
            Sound.PlaySE("pyoko");
        }, false);

        ChangeImagesByFlag();

        yield return null;
    }



    #endregion


    /// <summary>
    /// Kept so that activation follows the same sequence as the other detail views, but it reads no
    /// flags and changes no objects.
    /// </summary>
    private void ChangeImagesByFlag()
	{
	}
}
