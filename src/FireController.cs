/*
 * Animates a flame sprite. On start it caches its transform and renderer, starts an endless
 * vertical-scale tween and sets the flame's opacity. On the first showing, tracked by the ShowFire
 * flag, the flame fades in. Afterwards it appears fully opaque right away.
 */
using UnityEngine;
using DG.Tweening;



public class FireController : MonoBehaviour
{
	public Transform TF;
	public SpriteRenderer SR;
	
	private void Start()
	{
		TF = transform;
		SR = GetComponent<SpriteRenderer>();
		
		Loop();
		Show();
	}
	
	
	public void Show()
	{

		if (UserData.GetFlag("ShowFire") == false) {
			// Tweens only the alpha, up to 1 over five seconds. The flag is written after one
			// second, while the fade is still running.
			DOTween.ToAlpha(() => SR.color, color => SR.color = color, 1, 5);
			Invoke("SetFlag", 1.0f);
		}
		else {
			// Already shown earlier, so the flame is set to opaque white with no fade.
			SR.color = new Color(1, 1, 1, 1);
		}

	}

	public void SetFlag()
	{
		UserData.SetFlag("ShowFire", true);
	}
	
	public void Loop()
	{
		float randomScaleY = 	Random.Range(100f, 116f);
		float randomSpeed  = 	Random.Range(0.3f, 0.6f);
		
		// One random target and one random duration are chosen once. The tween then repeats them
		// forever, because a loop count of -1 means infinite.
		TF.DOScale(new Vector3(TF.localScale.x, randomScaleY, TF.localScale.z), randomSpeed)
			.SetLoops(-1);
	}
}
