using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game screen: the room and its close-ups, the arrows, the item bag, tap texts and the hint button.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static AtlasSprite atlasSprite1;
    public static AtlasSprite atlasSprite2;
    public static AtlasSprite atlasSprite3;
    public static AtlasSprite atlasSprite4;

    /// <summary>
    /// GameManager配下のGameObject
    /// </summary>
    public Dictionary<string, GameObject> GO = new Dictionary<string, GameObject>();

    public bool isAnimation = false;
    public bool showPopup = false;
    public int popItemNumber = 0;

    /// <summary>
    /// 矢印の移動先: 部屋番号と矢印 -> 部屋番号
    /// </summary>
    static readonly Dictionary<string, int> arrowRoom = new Dictionary<string, int>
    {
        { "1R", 2 }, { "2L", 1 }, { "3B", 1 }, { "3R", 4 }, { "4L", 3 },
        { "4R", 5 }, { "5L", 4 }, { "6B", 4 }, { "6R", 7 }, { "7L", 6 },
    };

    const int itemBagSize = 8;

    private ItemSetting itemSetting;
    private TapTextSetting tapTextSetting;

    /// <summary>
    /// The room first, then the close-ups opened over it; only the last one is shown.
    /// </summary>
    private List<GameObject> layouts = new List<GameObject>();

    private string tapTextID;
    private TapTextSettingBase tapTextData;
    private int continuationCount = 0;

    void Start()
    {
        atlasSprite1 = new AtlasSprite("Images/Game_Texture1");
        atlasSprite2 = new AtlasSprite("Images/Game_Texture2");
        atlasSprite3 = new AtlasSprite("Images/Game_Texture3");
        atlasSprite4 = new AtlasSprite("Images/Game_Texture4");

        ObjectController.GetAllGameObject(gameObject);
        GO = ObjectController.ObjectGO;
        itemSetting = GameObject.Find("ItemSetting").GetComponent<ItemSetting>();
        tapTextSetting = GameObject.Find("TapTextSetting").GetComponent<TapTextSetting>();

        // 矢印
        foreach (var arrow in new[] { "L", "R", "B" })
        {
            ClickEvent.SetOnClickEvent(GO["Arrow" + arrow], () =>
            {
                ChangeRoom(arrowRoom[UserData.nowRoomNumber + arrow]);
            });
        }

        // アイテム欄
        for (int i = 1; i <= itemBagSize; i++)
        {
            int i_Copy = i;
            ClickEvent.SetOnClickEvent(GO["Item" + i], () =>
            {
                OnClickItem(i_Copy);
            }, true);
        }

        ClickEvent.SetOnClickEvent(GO["TextArea"], () =>
        {
            OnClickTextArea();
        }, true);

        ClickEvent.SetOnClickEvent(GO["ButtonHint"], () =>
        {
            OnClickButtonHint();
        });

        GO["TextArea"].SetActive(false);
        SetItemImages();

        Sound.PlayBGM("game");
        AdController.ShowBottomBanner();

        ChangeRoom(1);

        // チュートリアルは一度だけ
        if (!UserData.GetFlag("TutorialFinish"))
        {
            Instantiate(Resources.Load("Prefabs/Tutorial1"));
        }
    }

    void Update()
    {
        // 動画を見終わったらヒントを表示
        if (AdController.watchMovie)
        {
            AdController.watchMovie = false;
            Instantiate(Resources.Load("Prefabs/Hint"));
        }
    }

    /// <summary>
    /// Closes the room and whatever is open over it, and opens room roomNumber.
    /// </summary>
    public void ChangeRoom(int roomNumber)
    {
        UserData.nowRoomNumber = roomNumber;
        foreach (var layout in layouts)
        {
            Destroy(layout);
        }
        layouts.Clear();
        layouts.Add(Instantiate(Resources.Load("Prefabs/Room" + roomNumber)) as GameObject);
    }

    /// <summary>
    /// Shows the arrows whose letters (L, R, B) are in arrow; "" or "N" shows none.
    /// </summary>
    public void SetArrow(string arrow)
    {
        GO["ArrowL"].SetActive(arrow.Contains("L"));
        GO["ArrowR"].SetActive(arrow.Contains("R"));
        GO["ArrowB"].SetActive(arrow.Contains("B"));
    }

    /// <summary>
    /// Hides what is shown, room or close-up, and opens the close-up over it.
    /// </summary>
    public void ShowDetail(string detailName)
    {
        layouts[layouts.Count - 1].SetActive(false);
        layouts.Add(Instantiate(Resources.Load("Prefabs/Detail" + detailName)) as GameObject);
    }

    /// <summary>
    /// Closes the close-up and shows again what it hid, whose OnActiveLayout runs again.
    /// </summary>
    public void HideDetail()
    {
        Destroy(layouts[layouts.Count - 1]);
        layouts.RemoveAt(layouts.Count - 1);
        layouts[layouts.Count - 1].SetActive(true);
    }

    /// <summary>
    /// Puts the item in the first free slot; with no free slot the item is not taken.
    /// </summary>
    public void GetItem(int itemNumber)
    {
        for (int i = 1; i <= itemBagSize; i++)
        {
            if (UserData.GetItemNumber(i) == 0)
            {
                UserData.SetItemNumber(i, itemNumber);
                SetItemImages();
                return;
            }
        }
        Instantiate(Resources.Load("Prefabs/ItemMax"));
    }

    /// <summary>
    /// Removes the item; the items after it move up a slot.
    /// </summary>
    public void LostItem(int itemNumber)
    {
        for (int i = 1; i <= itemBagSize; i++)
        {
            if (UserData.GetItemNumber(i) != itemNumber) continue;
            for (int j = i; j < itemBagSize; j++)
            {
                UserData.SetItemNumber(j, UserData.GetItemNumber(j + 1));
            }
            UserData.SetItemNumber(itemBagSize, 0);
            break;
        }
        if (UserData.selectedItem == itemNumber)
        {
            UserData.selectedItem = 0;
        }
        SetItemImages();
    }

    /// <summary>
    /// The selected item is used up when lost, and is no longer selected.
    /// </summary>
    public void UseItem(bool lost = true)
    {
        if (lost)
        {
            LostItem(UserData.selectedItem);
        }
        UserData.selectedItem = 0;
        SetItemImages();
    }

    void SetItemImages()
    {
        for (int i = 1; i <= itemBagSize; i++)
        {
            int itemNumber = UserData.GetItemNumber(i);
            GO["Item" + i].GetComponent<Image>().sprite = itemNumber == 0 ? null : itemSetting.itemSP[itemNumber];
            GO["Frame" + i].SetActive(itemNumber != 0 && itemNumber == UserData.selectedItem);
        }
    }

    /// <summary>
    /// A tap selects the slot's item; a tap on the selected item opens its popup.
    /// </summary>
    void OnClickItem(int slot)
    {
        int itemNumber = UserData.GetItemNumber(slot);
        if (itemNumber == 0) return;

        if (itemNumber != UserData.selectedItem)
        {
            UserData.selectedItem = itemNumber;
            SetItemImages();
            return;
        }

        if (showPopup) return;
        popItemNumber = itemNumber;
        showPopup = true;
        Instantiate(Resources.Load("Prefabs/GetItem"));
    }

    public void ShowTapText(string textID)
    {
        tapTextID = textID;
        continuationCount = 0;
        ShowTapTextData(tapTextSetting.GetTapTextData(textID));
    }

    void ShowTapTextData(TapTextSettingBase data)
    {
        tapTextData = data;
        GO["TextArea"].SetActive(true);
        GO["TapText"].GetComponent<TMPro.TextMeshProUGUI>().text = data.text;
        if (data.se != "")
        {
            Sound.PlaySE(data.se);
        }
    }

    /// <summary>
    /// A text with continuation goes on to "&lt;id&gt;Continuation&lt;k&gt;"; any other is closed.
    /// </summary>
    void OnClickTextArea()
    {
        if (!tapTextData.continuation)
        {
            GO["TextArea"].SetActive(false);
            return;
        }
        continuationCount++;
        ShowTapTextData(tapTextSetting.GetTapTextData(tapTextID + "Continuation" + continuationCount));
    }

    void OnClickButtonHint()
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            Instantiate(Resources.Load("Prefabs/ShowMovie"));
        }
        else
        {
            Instantiate(Resources.Load("Prefabs/NoMovie"));
        }
    }
}
