/*
 * Runs the game-clear screen. Activation sends a "Clear" analytics event and swaps the bottom ad
 * banner for the in-house banner. Three of the four button handlers play the "pyoko" sound, then
 * either return to TitleScene or open the store or other-app URL; the banner handler logs an event
 * and opens its URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class ClearManager : LayoutController
{
    public override IEnumerator OnActiveLayout()
    {
        //Analytics用
        Analytics.CustomEvent("Clear");

        AdController.HideBottomBanner();

        // 自社バナー表示
        AdController.ShowCompanyBanner();

        // Everything above runs on the first step, and the coroutine ends one frame later.
        yield return null;
    }
    public void OnClickButtonTop()
    {
        Sound.PlaySE("pyoko");
        ChangeScene("TitleScene");
    }

    public void OnClickButtonReview()
    {
        Sound.PlaySE("pyoko");

        //Analytics用
        Analytics.CustomEvent("OnClickButtonReview");

        Application.OpenURL(URL.GetStoreURL());
    }

    public void OnClickOtherApp()
    {
        Sound.PlaySE("pyoko");

        Application.OpenURL(URL.OtherAppURL());
    }

    /// <summary>
    /// クリアシーンのバナー押したとき
    /// </summary>
    public void OnClickBanner()
    {
        //Analytics送信用イベント
        Analytics.CustomEvent("OnClickBanner");
        // 自社アプリのページを開く
        Application.OpenURL(URL.HelpTheCat1URL());
    }
}
