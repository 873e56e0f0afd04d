using UnityEngine;

/// <summary>
/// Shows the interstitial, then goes back to the game.
/// </summary>
public class MovieAdBeforeManager : MonoBehaviour
{
    void Start()
    {
        AdController.ShowInterstitial();
        LayoutController.ChangeScene("GameScene");
    }
}
