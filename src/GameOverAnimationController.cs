/*
 * Hooks for the game-over animation. Start and end toggle GameManager.isAnimation. The
 * scene-change hook also clears isAnimation, resets OnClickSwitch and GetItemSkull to false and
 * loads MovieAdBeforeScene.
 */
using UnityEngine;

public class GameOverAnimationController : MonoBehaviour
{
	GameManager gameManager;

	// Use this for initialization
	void Start()
	{
        gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}

	void StartAnimation()
	{
        gameManager.isAnimation = true;
	}

    void EndAnimation() {
        gameManager.isAnimation = false;
    }

    void ChangeSceneGameOver () {
        gameManager.isAnimation = false;
        UserData.SetFlag ("OnClickSwitch", false);
        UserData.SetFlag ("GetItemSkull", false);
        LayoutController.ChangeScene ("MovieAdBeforeScene");
    }

    void SetSoundStupid() {
        Sound.PlaySE("stupid");
    }

    void ShowText() {
        
    }

    void HideText() {
        
    }
}
