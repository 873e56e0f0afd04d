/*
 * Fills the hint popup each time it becomes active. It gathers the popup's objects by name, wires
 * the seven title rows and the previous and next buttons, and shows page 1. A row stands for hint
 * ID rowCount*(page-1)+row, so a page change only relabels or hides rows. A title tap reads the
 * page at the moment it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hint popup: a page of seven hint titles; a tapped title shows its detail and more detail.
/// </summary>
public class HintController : LayoutController
{
    const int rowCount = 7;

    /// <summary>
    /// Static, so every HintController shares it, and each activation replaces it with the fresh
    /// dictionary from GetAllGameObject.
    /// </summary>
    static Dictionary<string, GameObject> popupGO = new Dictionary<string, GameObject>();

    private HintSetting hintSetting;
    private int page = 1;

    /// <summary>
    /// Reached from ButtonClose, which the host's button table maps to Hide.
    /// </summary>
    public void Hide()
    {
        Destroy(gameObject);
    }

    public override IEnumerator OnActiveLayout()
    {
        ObjectController.GetAllGameObject(gameObject);
        popupGO = ObjectController.ObjectGO;
        hintSetting = GameObject.Find("HintSetting").GetComponent<HintSetting>();

        for (int i = 1; i <= rowCount; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(popupGO["Title" + i], () =>
            {
                // page is read when the tap happens, not when the handler is set: on page 2, row 3
                // gives 7*1+3 = 10.
                ShowHint(rowCount * (page - 1) + i_Copy);
            });
        }

        ClickEvent.SetOnClickEvent(popupGO["ButtonNext"], () =>
        {
            ChangePage(page + 1);
        });

        ClickEvent.SetOnClickEvent(popupGO["ButtonPrev"], () =>
        {
            ChangePage(page - 1);
        });

        ChangePage(1);
        yield return null;
    }

    /// <summary>
    /// Pages outside 1 to GetMaxPage are not shown.
    /// </summary>
    void ChangePage(int nextPage)
    {
        // Next on the last page or Prev on page 1 leaves page and rows unchanged.
        if (nextPage < 1 || nextPage > HintSetting.GetMaxPage()) return;
        page = nextPage;

        var hintList = hintSetting.GetHintDataList(page);
        for (int i = 1; i <= rowCount; i++)
        {
            int hintID = rowCount * (page - 1) + i;
            // A row without a hint on this page is hidden, so it cannot be tapped for a missing
            // ID.
            popupGO["Title" + i].SetActive(hintList.ContainsKey(hintID));
            if (hintList.ContainsKey(hintID))
            {
                popupGO["Title" + i].GetComponent<TMPro.TextMeshProUGUI>().text = hintList[hintID].hintTitle;
            }
        }
    }

    void ShowHint(int hintID)
    {
        var hintData = hintSetting.GetHintData(hintID);
        // The detail area starts inactive and stays shown until the popup is destroyed; a later
        // tap only overwrites its three texts.
        popupGO["HintDetailArea"].SetActive(true);
        popupGO["HintTitle"].GetComponent<TMPro.TextMeshProUGUI>().text = hintData.hintTitle;
        popupGO["HintDetail"].GetComponent<TMPro.TextMeshProUGUI>().text = hintData.hintDetail;
        popupGO["HintMoreDetail"].GetComponent<TMPro.TextMeshProUGUI>().text = hintData.hintMoreDetail;
    }
}
