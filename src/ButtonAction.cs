/*
 * Registers press and release feedback on this object through ClickEvent, picked once in Awake by
 * actionType: 0 tweens the scale down and back over 0.2 seconds, 1 swaps between pushed and normal
 * atlas sprites; both play the same sound on press.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonAction : MonoBehaviour
{
	public int actionType;
	public float scale;

	private void Awake ()
	{
		if (actionType == 0) {
			ActionType ();
		} else if (actionType == 1) {
			ActionType1 ();
		}
	}

	void ActionType ()
	{
		// The pressed size is scale minus 10 on x and y, so scale 100 gives 90, while z stays 1.
		float smallScale = scale - 10;
		ClickEvent.SetOnPressEvent (gameObject, () => {
			Sound.PlaySE ("pyoko", 1);
			gameObject.transform.DOScale (new Vector3 (smallScale, smallScale, 1), 0.2f);
		});
		ClickEvent.SetOnReleaseEvent (gameObject, () => {
			gameObject.transform.DOScale (new Vector3 (scale, scale, 1), 0.2f);
		});
	}

	void ActionType1 ()
	{
		actionType = 1;
		ClickEvent.SetOnPressEvent (gameObject, () => {
			//タップした時に鳴らす音
			Sound.PlaySE ("pyoko", 1);
			//タップした時の見た目
			gameObject.GetComponent<SpriteRenderer> ().sprite = GameManager.atlasSprite2.GetSprite ("DetailSafeQuest_ButtonPush");
		});

		ClickEvent.SetOnReleaseEvent (gameObject, () => {
			//元の見た目に戻す
			gameObject.GetComponent<SpriteRenderer> ().sprite = GameManager.atlasSprite2.GetSprite ("DetailSafeQuest_Button");
		});
	}
}
