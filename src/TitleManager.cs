using UnityEngine;

/// <summary>
/// Title screen: counts the launch and opens the game, the story or the popups.
/// </summary>
public class TitleManager : MonoBehaviour
{
    void Start()
    {
        // 起動回数
        UserData.SetPlayCount();
    }

    public void OpenPopupReview()
    {
        Instantiate(Resources.Load("Prefabs/Review"));
    }

    /// <summary>
    /// With save data the player is asked before it is erased; a new player goes to the story.
    /// </summary>
    public void OnClickButtonStart()
    {
        if (UserData.GetFlag("TutorialFinish"))
        {
            Instantiate(Resources.Load("Prefabs/Continue"));
        }
        else
        {
            LayoutController.ChangeScene("MangaScene");
        }
    }

    public void OnClickButtonContinue()
    {
        LayoutController.ChangeScene("GameScene");
    }

    public void OnClickButtonSynopsis()
    {
        Instantiate(Resources.Load("Prefabs/Synopsis"));
    }
}
