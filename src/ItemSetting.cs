/*
 * Holds the item definitions: a Japanese table and an overseas table, both keyed by item ID 1 to
 * 18, plus inspector-assigned sprite arrays for each item's normal and pickup images. GetItemData
 * picks the table by Initializer.language and assembles a fresh ItemSettingBase from that table's
 * fields and the two sprites at the same index. The tables are instance fields, so each
 * ItemSetting component holds its own copies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemSetting : MonoBehaviour {

	//リソースファイルを取得するためにアタッチ
	[SerializeField]public Sprite[] itemSP;
	/// <summary>
	/// Pickup-effect sprites, indexed the same way as itemSP.
	/// </summary>
	[SerializeField]public Sprite[] itemGetSP;

	/// <summary>
	/// In every entry here itemNumber equals its key, itemText and face are empty, isSynthesis is
	/// false, and both synthesisNumber and completionNumber are -1.
	/// </summary>
	public Dictionary<int, ItemSettingBase> itemSetting = new Dictionary<int, ItemSettingBase>
	{
		//アイテムゲットの確認ウィンドウに表示若しくは枠が光る目印
		//ItemViewに表示する項目
		//itemFace表示する際に取得演出で表示する顔
		//isSynthesis=trueで合成返信対象
		//synthesisNumber合成されたアイテム
		//completionNumber合成されたアイテム
		{ 1,
			new ItemSettingBase
			{
				itemNumber = 1,
				itemName = "鍵",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 2,
			new ItemSettingBase
			{
				itemNumber = 2,
				itemName = "ネコの像",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 3,
			new ItemSettingBase
			{
				itemNumber = 3,
				itemName = "タコ壺",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 4,
			new ItemSettingBase
			{
				itemNumber = 4,
				itemName = "本",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 5,
			new ItemSettingBase
			{
				itemNumber = 5,
				itemName = "赤い宝石",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 6,
			new ItemSettingBase
			{
				itemNumber = 6,
				itemName = "タコの墨",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 7,
			new ItemSettingBase
			{
				itemNumber = 7,
				itemName = "ドライバー",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 8,
			new ItemSettingBase
			{
				itemNumber = 8,
				itemName = "ペイントナイフ",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 9,
			new ItemSettingBase
			{
				itemNumber = 9,
				itemName = "激辛ソース",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 10,
			new ItemSettingBase
			{
				itemNumber = 10,
				itemName = "激辛肉",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 11,
			new ItemSettingBase
			{
				itemNumber = 11,
				itemName = "ランプ",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 12,
			new ItemSettingBase
			{
				itemNumber = 12,
				itemName = "火かき棒",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 13,
			new ItemSettingBase
			{
				itemNumber = 13,
				itemName = "ナイフ",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 14,
			new ItemSettingBase
			{
				itemNumber = 14,
				itemName = "捻れた鉄の棒",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 15,
			new ItemSettingBase
			{
				itemNumber = 15,
				itemName = "ブラックライト",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 16,
			new ItemSettingBase
			{
				itemNumber = 16,
				itemName = "バラのつぼみ",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 17,
			new ItemSettingBase
			{
				itemNumber = 17,
				itemName = "クリスタルローズ",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
		{ 18,
			new ItemSettingBase
			{
				itemNumber = 18,
				itemName = "扉の絵画",
				itemText = "",
				face = "",
				isSynthesis = false,
				synthesisNumber = -1,
				completionNumber = -1,
			}
		},
	};

	/// <summary>
	/// Keys 1 to 18 mirror the Japanese table, so every ID that resolves there also resolves here.
	/// </summary>
	public Dictionary<int, ItemSettingBase> itemSetting_Overseas = new Dictionary<int, ItemSettingBase>
	{
		{ 1,
			new ItemSettingBase
			{
			}
		},
		{ 2,
			new ItemSettingBase
			{
			}
		},
		{ 3,
			new ItemSettingBase
			{
			}
		},
		{ 4,
			new ItemSettingBase
			{
			}
		},
		{ 5,
			new ItemSettingBase
			{
			}
		},
		{ 6,
			new ItemSettingBase
			{
			}
		},
		{ 7,
			new ItemSettingBase
			{
			}
		},
		{ 8,
			new ItemSettingBase
			{

			}
		},
		{ 9,
			new ItemSettingBase
			{

			}
		},
		{ 10,
			new ItemSettingBase
			{

			}
		},
		{ 11,
			new ItemSettingBase
			{

			}
		},
		{ 12,
			new ItemSettingBase
			{

			}
		},
		{ 13,
			new ItemSettingBase
			{

			}
		},
		{ 14,
			new ItemSettingBase
			{

			}
		},
		{ 15,
			new ItemSettingBase
			{

			}
		},
		{ 16,
			new ItemSettingBase
			{

			}
		},
		{ 17,
			new ItemSettingBase
			{

			}
		},
		{ 18,
			new ItemSettingBase
			{

			}
		},
	};

	/// <summary>
	/// Copies each field out of the chosen table rather than returning the stored entry, so callers
	/// cannot alter the table through the result. An unknown ID throws KeyNotFoundException, and an
	/// ID at or beyond a sprite array's length throws IndexOutOfRangeException.
	/// </summary>
	public ItemSettingBase GetItemData(int itemID)
	{
		ItemSettingBase itemSettingBase = new ItemSettingBase ();
		// Any language other than "Japanese", including a null one before Initializer runs, takes
		// the overseas table.
		if (Initializer.language == "Japanese") {
			// itemNumber is copied from the entry, not taken from itemID, so it reflects whatever
			// the table stores.
			itemSettingBase.itemNumber = itemSetting [itemID].itemNumber;
			itemSettingBase.itemName = itemSetting [itemID].itemName;
			itemSettingBase.itemText = itemSetting [itemID].itemText;
			itemSettingBase.itemImage = itemSP[itemID];
			itemSettingBase.itemGetImage = itemGetSP[itemID];
			itemSettingBase.face = itemSetting[itemID].face;
			itemSettingBase.isSynthesis = itemSetting[itemID].isSynthesis;
			itemSettingBase.synthesisNumber = itemSetting[itemID].synthesisNumber;
			itemSettingBase.completionNumber = itemSetting[itemID].completionNumber;
		} else {
			itemSettingBase.itemNumber = itemSetting_Overseas [itemID].itemNumber;
			itemSettingBase.itemName = itemSetting_Overseas [itemID].itemName;
			itemSettingBase.itemText = itemSetting_Overseas [itemID].itemText;
			// Both branches read the same sprite arrays; the language changes only the text and
			// numeric fields.
			itemSettingBase.itemImage = itemSP[itemID];
			itemSettingBase.itemGetImage = itemGetSP[itemID];
			itemSettingBase.face = itemSetting_Overseas[itemID].face;
			itemSettingBase.isSynthesis = itemSetting_Overseas[itemID].isSynthesis;
			itemSettingBase.synthesisNumber = itemSetting_Overseas[itemID].synthesisNumber;
			itemSettingBase.completionNumber = itemSetting_Overseas[itemID].completionNumber;
		}
		return itemSettingBase;
	}
}

/// <summary>
/// Item record: the text and number fields come from the tables, and the two sprites are filled in
/// only by GetItemData, so table entries hold no sprites.
/// </summary>
public class ItemSettingBase
{
	public int itemNumber;
	public string itemName;
	public string itemText;
	public Sprite itemImage;
	public Sprite itemGetImage;
	public string face;
	public bool isSynthesis;
	public int synthesisNumber;
	public int completionNumber;
}
