using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Looks up a layout's objects by name, inactive ones too.
/// </summary>
public class ObjectController
{
    /// <summary>
    /// Replaced by a new dictionary on every GetAllGameObject, so a layout may keep the one it got.
    /// </summary>
    public static Dictionary<string, GameObject> ObjectGO = new Dictionary<string, GameObject>();

    public static void GetAllGameObject(GameObject root)
    {
        ObjectGO = new Dictionary<string, GameObject>();
        foreach (var child in root.transform.GetComponentsInChildren<Transform>(true))
        {
            ObjectGO[child.gameObject.name] = child.gameObject;
        }
    }

    /// <summary>
    /// Hides the objects tagged "Hide", which a layout shows only by flag, so it opens in its start state.
    /// </summary>
    public static void HideDictionary()
    {
        foreach (var go in ObjectGO.Values)
        {
            if (go.CompareTag("Hide"))
            {
                go.SetActive(false);
            }
        }
    }
}
