/*
 * Holds message lines keyed by string IDs, each with a room number, a text, an se key and a
 * continuation flag, and gives callers a copy of the entry for an ID. The constructor builds two
 * tables: a full Japanese table and a small overseas table. GetTapTextData picks one table from
 * the global Initializer.language and from whether the overseas table holds the ID. It then copies
 * the chosen entry's four fields into a fresh TapTextSettingBase together with the ID. Both tables
 * are filled in the constructor, so they exist before the first lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Derives from MonoBehaviour, but Unity does not serialize Dictionary fields, so both tables come
/// only from the constructor and any change to a line is made in the code below.
/// </summary>
public class TapTextSetting : MonoBehaviour
{
    /// <summary>
    /// Japanese table and the fallback for every lookup. GetTapTextData reads it whenever the
    /// language is Japanese or the overseas table lacks the ID, so every ID a caller may pass must
    /// be a key here, or the indexer throws KeyNotFoundException. Keys use the default string
    /// comparer, so they are case-sensitive. roomNumber runs from 0, for the two quest result
    /// lines, up to 7. The entries are not grouped by key, and nothing in this class depends on
    /// their order.
    /// </summary>
    public Dictionary<string, TapTextSettingBase> tapTextSetting;

    /// <summary>
    /// Entries used for every language other than Japanese. It holds only QuestClear and
    /// QuestFailure; any other ID takes the Japanese entry.
    /// </summary>
    public Dictionary<string, TapTextSettingBase> tapTextSetting_Overseas;

    /// <summary>
    /// Builds both tables once per instance. Each collection initializer calls Add for every entry,
    /// so a duplicated key throws ArgumentException here and the object is never built; a new line
    /// needs a new, unique ID. This runs when the instance is created, so the tables are ready
    /// before Unity callbacks such as Awake or Start run on it.
    /// </summary>
    public TapTextSetting()
    {
        // Every GetItem entry uses the se key item_get, and most entries have continuation false.
        // The only entry with continuation true is UseItemVase, and the table also holds a
        // UseItemVaseContinuation1 entry in the same room, 5. Some IDs share the same text, such
        // as OnClickDoorClose and UseItemKeyBefore.
        this.tapTextSetting = new Dictionary<string, TapTextSettingBase>()
        {
            {
                "QuestClear",
                new TapTextSettingBase()
                {
                    roomNumber = 0,
                    text = "正解にゃ",
                    se = "answer",
                    continuation = false,
                }
            },
            {
                "QuestFailure",
                new TapTextSettingBase()
                {
                    roomNumber = 0,
                    text = "ハズレにゃ",
                    se = "hazure",
                    continuation = false,
                }
            },
            {
                "OnClickDoorClose",
                new TapTextSettingBase()
                {
                    roomNumber = 1,
                    text = "鍵がかかっている",
                    se = "",
                    continuation = false,
                }
            },
            {
                "GetItemKey",
                new TapTextSettingBase()
                {
                    roomNumber = 1,
                    text = "鍵を見つけた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemStatue",
                new TapTextSettingBase()
                {
                    roomNumber = 1,
                    text = "扉の鍵が開いたようだ",
                    se = "key_open",
                    continuation = false,
                }
            },
            {
                "GetItemLamp",
                new TapTextSettingBase()
                {
                    roomNumber = 1,
                    text = "ランプを手に入れた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemKeyBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 2,
                    text = "鍵がかかっている",
                    se = "",
                    continuation = false,
                }
            },
            {
                "GetItemStatue",
                new TapTextSettingBase()
                {
                    roomNumber = 2,
                    text = "像を見つけた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "DropPlate",
                new TapTextSettingBase()
                {
                    roomNumber = 2,
                    text = "プレートが取れて床に落ちた",
                    se = "",
                    continuation = false,
                }
            },    
            {
                "GetItemKnife",
                new TapTextSettingBase()
                {
                    roomNumber = 2,
                    text = "ペイントナイフを見つけた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemPoster",
                new TapTextSettingBase()
                {
                    roomNumber = 2,
                    text = "遠くから大きな音が聞こえた",
                    se = "ground_rumble",
                    continuation = false,
                }
            },
            {
                "UseItemJewelBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "首あたりに窪みがある",
                    se = "",
                    continuation = false,
                }
            },
            {
                "UseItemJewel",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "周りが不気味な雰囲気になった",
                    se = "discovery",
                    continuation = false,
                }
            },
            {
                "R3WallQuestClear",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "隣から大きな音がした",
                    se = "floor_door",
                    continuation = false,
                }
            },
            {
                "UseItemSourceBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "生肉が置かれている",
                    se = "",
                    continuation = false,
                }
            },
            {
                "GetItemMeat",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "激辛肉を手に入れた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemMeatBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "カラスが邪魔をしてくる",
                    se = "",
                    continuation = false,
                }
            },
            {
                "UseItemMeat",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "炎を吐いて逃げて行った",
                    se = "magic_fire",
                    continuation = false,
                }
            },
            {
                "GetItemSword",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "ナイフを見つけた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemOpenerBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "コルクのようだ",
                    se = "",
                    continuation = false,
                }
            },
            {
                "GetItemLight",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "ブラックライトのようだ",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemRod",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "何だろう？",
                    se = "Dig_in",
                    continuation = false,
                }
            },
            {
                "GetItemOpener",
                new TapTextSettingBase()
                {
                    roomNumber = 3,
                    text = "鉄の棒のようだ",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemBook",
                new TapTextSettingBase()
                {
                    roomNumber = 4,
                    text = "本が動くようになった",
                    se = "mono_in",
                    continuation = false,
                }
            },
            {
                "GetItemJewel",
                new TapTextSettingBase()
                {
                    roomNumber = 4,
                    text = "綺麗な宝石だ",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "GetItemVase",
                new TapTextSettingBase()
                {
                    roomNumber = 4,
                    text = "壺を見つけた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "GetItemBook",
                new TapTextSettingBase()
                {
                    roomNumber = 5,
                    text = "本を手に入れた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemVaseBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 5,
                    text = "タコの足？",
                    se = "",
                    continuation = false,
                }
            },
            {
                "UseItemVase",
                new TapTextSettingBase()
                {
                    roomNumber = 5,
                    text = "タコは壺に入っていったようだ・・・",
                    se = "",
                    continuation = true,
                }
            },
            {
                "UseItemVaseContinuation1",
                new TapTextSettingBase()
                {
                    roomNumber = 5,
                    text = "しかし、壺には墨だけが残っていた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "GetItemPoster",
                new TapTextSettingBase()
                {
                    roomNumber = 5,
                    text = "絵画のようだ",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "GetItemDriver",
                new TapTextSettingBase()
                {
                    roomNumber = 6,
                    text = "壁にドライバーが刺さっていた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "GetItemRose",
                new TapTextSettingBase()
                {
                    roomNumber = 6,
                    text = "綺麗なバラのつぼみを手に入れた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "UseItemRose",
                new TapTextSettingBase()
                {
                    roomNumber = 6,
                    text = "ここに活けるのかな？",
                    se = "",
                    continuation = false,
                }
            },
            {
                "UseItemRoseBefore",
                new TapTextSettingBase()
                {
                    roomNumber = 6,
                    text = "綺麗なガラスの花瓶が置いてある",
                    se = "",
                    continuation = false,
                }
            },
            {
                "OnClickCage",
                new TapTextSettingBase()
                {
                    roomNumber = 6,
                    text = "開かない・・・",
                    se = "",
                    continuation = false,
                }
            },
            {
                "OnClickLeftRope",
                new TapTextSettingBase()
                {
                    roomNumber = 6,
                    text = "固くて引っ張れない",
                    se = "",
                    continuation = false,
                }
            },
            {
                "GetItemSource",
                new TapTextSettingBase()
                {
                    roomNumber = 7,
                    text = "これは非常に危険な香りがする",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "GetItemRod",
                new TapTextSettingBase()
                {
                    roomNumber = 7,
                    text = "火かき棒をみつけた",
                    se = "item_get",
                    continuation = false,
                }
            },
            {
                "ShowDoorOpenText",
                new TapTextSettingBase()
                {
                    roomNumber = 7,
                    text = "物置？？？",
                    se = "discovery",
                    continuation = false,
                }
            },
            {
                "WhiteCat1",
                new TapTextSettingBase()
                {
                    roomNumber = 1,
                    text = "秘宝を探すにゃ！",
                    se = "",
                    continuation = false,
                }
            },
            {
                "WhiteCat2",
                new TapTextSettingBase()
                {
                    roomNumber = 1,
                    text = "マジで怖いにゃ～",
                    se = "",
                    continuation = false,
                }
            },
            {
                "WhiteCat3",
                new TapTextSettingBase()
                {
                    roomNumber = 5,
                    text = "もう疲れたにゃ・・・",
                    se = "",
                    continuation = false,
                }
            },                    
            {
                "WhiteCat4",
                new TapTextSettingBase()
                {
                    roomNumber = 7,
                    text = "た、たいへんにゃ～",
                    se = "",
                    continuation = false,
                }
            },
        };

        // Holds QuestClear and QuestFailure with the same roomNumber, se and continuation as their
        // Japanese entries; only the text differs. Because the lookup tests ContainsKey for each
        // ID, adding an ID here moves it to this table for every non-Japanese language at once.
        this.tapTextSetting_Overseas = new Dictionary<string, TapTextSettingBase>()
        {
            {
                "QuestClear",
                new TapTextSettingBase()
                {
                    roomNumber = 0,
                    text = "Correct!",
                    se = "answer",
                    continuation = false,
                }
            },
            {
                "QuestFailure",
                new TapTextSettingBase()
                {
                    roomNumber = 0,
                    text = "Miss!!",
                    se = "hazure",
                    continuation = false,
                }
            },
        };
    }

    /// <summary>
    /// Returns a new TapTextSettingBase built from the table entry, never the stored entry, so a
    /// caller can change the result without altering the shared tables. Example: with a language
    /// value other than Japanese, QuestClear is in the overseas table and gives text Correct!, se
    /// answer and roomNumber 0. GetItemKey is not in that table, so it falls back to the Japanese
    /// entry with roomNumber 1 and se item_get. With Japanese, both IDs come from the Japanese
    /// table.
    /// </summary>
    public TapTextSettingBase GetTapTextData(string textID)
    {
        // A fresh object on each call, so two calls with the same ID give two separate instances.
        var tapTextData = new TapTextSettingBase();
        // id comes from the argument and not from a table: the stored entries leave id unset, so
        // the key is the only source for it.
        tapTextData.id = textID;

        // This is an exact, case-sensitive match. Any other value, including null, selects the
        // overseas table, unless it lacks the ID.
        if (Initializer.language == "Japanese" || !tapTextSetting_Overseas.ContainsKey(textID)) {
            // The Japanese path indexes tapTextSetting directly, so an ID absent from both tables
            // throws KeyNotFoundException here. A null ID throws ArgumentNullException: from
            // ContainsKey when the language is not Japanese, or from this indexer when it is.
            tapTextData.roomNumber = tapTextSetting[textID].roomNumber;
            // Each field is read with its own lookup and copied one at a time. A field added to
            // TapTextSettingBase must be copied here and in the else branch as well, or callers
            // get its default value.
            tapTextData.text = tapTextSetting[textID].text;
            tapTextData.se = tapTextSetting[textID].se;
            tapTextData.continuation = tapTextSetting[textID].continuation;
        }
        else {
            // Reached only when the language is not Japanese and the overseas table holds the ID,
            // so this indexer cannot miss. With the tables as built above, that means only
            // QuestClear or QuestFailure.
            tapTextData.roomNumber = tapTextSetting_Overseas[textID].roomNumber;
            tapTextData.text = tapTextSetting_Overseas[textID].text;
            tapTextData.se = tapTextSetting_Overseas[textID].se;
            tapTextData.continuation = tapTextSetting_Overseas[textID].continuation;
        }
        // All five fields of the result are set before this return on either path, so for a known
        // ID none is left at its default.
        return tapTextData;
    }
}
