/*
 * Shows a diary close-up whose page index cycles through five states on the right-hand button.
 * Activation marks detail mode, maps the child objects by name into roomGO, hides the navigation
 * arrows and wires a close button to GameManager.HideDetail. Each page change calls
 * ChangeImagesByFlag, which picks the front cover or an inner-page sprite from
 * GameManager.atlasSprite3.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetailDiaryController : LayoutController
{
    private GameManager gameManager = null;

    /// <summary>
    /// Static, so one map is shared by every instance of this class; it is replaced on each
    /// activation.
    /// </summary>
    static Dictionary<string, GameObject> roomGO = new Dictionary<string, GameObject> { };

    /// <summary>
    /// Current page, from 0 to 4. OnActiveLayout does not reset it, so it keeps its value if this
    /// component is activated again.
    /// </summary>
    private int page;

    public override IEnumerator OnActiveLayout()
    {
        UserData.isDetail = true;

        //配下に存在するGameObjectを全て取得
        ObjectController.GetAllGameObject(gameObject);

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

        // ボタン押したとき
        ClickEvent.SetOnClickEvent(roomGO["ButtonRight"], () => {
            OnClickDiary();
        }, true);

        ChangeImagesByFlag();

        yield return null;
    }

    /// <summary>
    /// フラグによる画像
    /// </summary>
    private void ChangeImagesByFlag()
    {
        // Page 0 shows the cover with DetailDiary_Page1 beneath it. Page 3, for example, hides the
        // cover and loads DetailDiary_Page3.
        switch (page)
        {

            case 0:
                roomGO["FrontPage"].SetActive(true);
                roomGO["InPageObject"].SetActive(false);
                roomGO["Page"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailDiary_Page1");
                break;

            default:
                roomGO["FrontPage"].SetActive(false);
                roomGO["InPageObject"].SetActive(true);
                roomGO["Page"].GetComponent<SpriteRenderer>().sprite = GameManager.atlasSprite3.GetSprite("DetailDiary_Page" + page);
                break;

        }
    }

    /// <summary>
    ///ボタン押したとき
    /// </summary>
    private void OnClickDiary()
    {
        // Wraps after the last page, so 4 goes to 0 and taps run 0, 1, 2, 3, 4, 0.
        if (page < 4)
        {
            page++;
        } else
        {
            page = 0;
        }

        Sound.PlaySE("page");

        ChangeImagesByFlag();
    }

}
