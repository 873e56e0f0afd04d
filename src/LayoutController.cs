using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of every room, close-up, popup and scene layout: OnActiveLayout runs each time the layout's
/// object becomes active.
/// </summary>
public class LayoutController : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(OnActiveLayout());
    }

    /// <summary>
    /// Layoutが有効になった際のデータロード等の初期化処理
    /// </summary>
    public virtual IEnumerator OnActiveLayout()
    {
        yield return null;
    }

    public static void ChangeScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
