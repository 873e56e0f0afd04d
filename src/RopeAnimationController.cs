/*
 * Hooks for the rope animation. The start hook sets GameManager.isAnimation and arrow mode "N".
 * The up and down end hooks clear isAnimation, set CageMove or CageDownAnimationEnd respectively,
 * and switch the arrow to "BR".
 */
using UnityEngine;
using Random = System.Random;
public class RopeAnimationController : MonoBehaviour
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
        gameManager.SetArrow ("N");
	}

    void EndUpAnimation() {
        gameManager.isAnimation = false;
        UserData.SetFlag ("CageMove", true);
        gameManager.SetArrow ("BR");
    }

    void EndDownAnimation() {
        gameManager.isAnimation = false;
        UserData.SetFlag ("CageDownAnimationEnd", true);
        gameManager.SetArrow ("BR");
    }

    void ShowText() {
        
    }

    void HideText() {
        
    }
}
