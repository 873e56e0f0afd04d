/*
 * Start and end hooks for the boss cat's animation. The start hook sets GameManager.isAnimation
 * and arrow mode "N". The end hook clears isAnimation, records BossCatMoveEnd and switches the
 * arrow to "L".
 */
using DG.Tweening;
using UnityEngine;

public class BossCatObjectController : MonoBehaviour
{
	private GameManager gameManager;

	// Use this for initialization
	void Start()
	{
        gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
	}

	void StartAnimation()
	{
        gameManager.isAnimation = true;
        gameManager.SetArrow ("N");
	}

    void EndAnimation() {
        gameManager.isAnimation = false;
        UserData.SetFlag ("BossCatMoveEnd", true);
        gameManager.SetArrow ("L");
    }

    void ShowText() {
        
    }

    void HideText() {
        
    }
}
