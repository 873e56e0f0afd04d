using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Story scene: the opening before the game, the ending after it is cleared.
/// </summary>
public class MangaManager : LayoutController
{
    static Dictionary<string, GameObject> mangaGO = new Dictionary<string, GameObject>();

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        mangaGO = ObjectController.ObjectGO;

        bool gameClear = UserData.GetFlag("GameClear");
        mangaGO["Opening"].SetActive(!gameClear);
        mangaGO["Ending"].SetActive(gameClear);

        ClickEvent.SetOnClickEvent(mangaGO["ButtonNext"], () =>
        {
            ChangeScene(gameClear ? "ClearScene" : "GameScene");
        });

        yield return null;
    }
}
