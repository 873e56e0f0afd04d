/*
 * Serves hint texts from static tables keyed by hint ID, using the Japanese table when
 * Initializer.language is "Japanese" and the overseas table otherwise. GetHintData returns a copy
 * of one entry, GetHintDataList slices a table into pages of seven, and GetMaxPage counts those
 * pages from the Japanese table's size. Until Initializer.language is set it is null, so lookups
 * take the overseas table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintSetting : MonoBehaviour {

	/// <summary>
	/// Japanese hints with keys 1 to 15 in order and no gaps; the paging below relies on keys
	/// running from 1 to Count.
	/// </summary>
	private static Dictionary<int, HintSettingBase> hintSetting = new Dictionary<int, HintSettingBase>
	{
		{ 1,
			new HintSettingBase
			{
				hintTitle = "扉の開け方",
				hintDetail = "始まりの部屋の床をよく見ましょう",
				hintMoreDetail = "ひび割れた床から「鍵」を入手し、棚の扉をあけましょう。ネコの像を扉横の台座に使いましょう。",
			}
		},
		{ 2,
			new HintSettingBase
			{
				hintTitle = "本の謎",
				hintDetail = "ベッドの引き出しから「本」を入手し、本棚にかたずけましょう。謎を解くには本の背表紙に注目しましょう。",
				hintMoreDetail = "絵画のある部屋のソファーにヒントがあります。タイトルの最初の単語が「ROSE」となるように並べ替えましょう。"
			}
		},
		{ 3,
			new HintSettingBase
			{
				hintTitle = "タコの対処",
				hintDetail = "ベッドの引き出しが無くなって、タコの足がでています。",
				hintMoreDetail = "本棚のハシゴの左を見てみると、本棚の土台が引き出しになっています。「タコ壺」を入手しましょう。"
			}
		},
		{ 4,
			new HintSettingBase
			{
				hintTitle = "暖炉の謎",
				hintDetail = "暖炉と絵画の間に謎のパネルがあります。パネルを見るとインクがはじけているように見えます。これがヒントです。",
				hintMoreDetail = "扉の両端にある2体のコウモリの像の台座の模様にします。「タコ墨」を選択状態でパネルをタップしましょう。答えは「Rは真ん中」「Lは左端と右端」を黒くします。"
			}
		},
		{ 5,
			new HintSettingBase
			{
				hintTitle = "ドライバーの入手方法",
				hintDetail = "本棚が無くなり、新しく入れるようになった2部屋のどちらかにあります。壁をよく見ましょう。",
				hintMoreDetail = "コートの左の壁にドライバーが刺さっています。コートを動かすと隠れてとれないので注意。"
			}
		},
		{ 6,
			new HintSettingBase
			{
				hintTitle = "日記横の小箱の謎",
				hintDetail = "カラスの絵画のネームプレートを「ドライバー」で外し、ペイントナイフを入手しましょう。",
				hintMoreDetail = "日記の「月夜のバラの下」というのがヒントです。ベッドの部屋の絵画のバラ部分にペイントナイフを使用します。答えは「2913」"
			}
		},
		{ 7,
			new HintSettingBase
			{
				hintTitle = "カラスの対処",
				hintDetail = "日記にヒントが書いてあります。",
				hintMoreDetail = "激辛ソースを暖炉の部屋の「生肉」に使用して「激辛肉」をカラスに使いましょう。"
			}
		},
		{ 8,
			new HintSettingBase
			{
				hintTitle = "おばあさんの対処",
				hintDetail = "明かりを欲しがっているので探してきましょう。",
				hintMoreDetail = "スタートの部屋に行きます。左のランプを「ドライバー」で外しましょう。"
			}
		},
		{ 9,
			new HintSettingBase
			{
				hintTitle = "暖炉横にある箱の謎",
				hintDetail = "これを解くには「タコ「カラス」「おばあさん」を絵画に戻す必要があります。変化しているのは絵だけでしょうか？",
				hintMoreDetail = "額縁の色と謎の枠の色が対応、ネームプレートの「o」の色が謎の丸の色と対応しています。答えは、「四角枠：星・雫・炎」「丸：緑・赤・黄」"
			}
		},
		{ 10,
			new HintSettingBase
			{
				hintTitle = "開かない柵",
				hintDetail = "捕まっているネコを助けましょう。",
				hintMoreDetail = "「ナイフ」を使うとロープが切れます。"
			}
		},
		{ 11,
			new HintSettingBase
			{
				hintTitle = "火かき棒と捻じれた鉄の棒",
				hintDetail = "おばあさんがいた扉が物置になっています。「火かき棒」を入手し暖炉に使うと床に光るものがでてきます。",
				hintMoreDetail = "暖炉の横の箱が2重箱になっています。底の左上と右下のコルクを「捻じれた鉄の棒」で取りましょう。"
			}
		},
		{ 12,
			new HintSettingBase
			{
				hintTitle = "ガラスケースの謎",
				hintDetail = "木箱の2重底を取り、ブラックライトを入手します。底に描かれたコウモリのマークがヒントです。ブラックライトを使ってみましょう。",
				hintMoreDetail = "コウモリは、最初の部屋の2体の像、暖炉の上の絵画、ベッドの部屋にある絵画です。コウモリの左右の目を合わせるとデジタル数字になります。答えは「8342」"
			}
		},
		{ 13,
			new HintSettingBase
			{
				hintTitle = "秘宝の取り方",
				hintDetail = "ガラスケースの謎を解き「バラのつぼみ」を入手します。ヒントは日記に書いてあります。",
				hintMoreDetail = "「バラのつぼみ」を花瓶に使い、コートを移動させましょう。花瓶のつぼみが変化します。"
			}
		},
		{ 14,
			new HintSettingBase
			{
				hintTitle = "金庫の謎",
				hintDetail = "クリスタルローズ入手後の花瓶を見ると模様が変化してます。",
				hintMoreDetail = "花瓶の模様と金庫の模様が一致している。押す順番は魔法陣に書いてあります。答えは「左・上・下・右・左」"
			}
		},
		{ 15,
			new HintSettingBase
			{
				hintTitle = "脱出の仕方",
				hintDetail = "金庫の謎を解いて入手した「扉の絵画」を、絵画のない額に使用します。",
				hintMoreDetail = "魔法陣の後ろの扉が変化しています。"
			}
		},
	};

	/// <summary>
	/// Same shape as the Japanese table, and read whenever the language is anything other than
	/// "Japanese".
	/// </summary>
	private static Dictionary<int, HintSettingBase> hintSetting_Overseas = new Dictionary<int, HintSettingBase>
	{
	};

	/// <summary>
	/// Builds a new HintSettingBase and copies the three strings into it, so a caller that edits
	/// the result leaves the table untouched; an ID missing from the chosen table throws
	/// KeyNotFoundException from the indexer.
	/// </summary>
	public HintSettingBase GetHintData(int hintID)
	{
		HintSettingBase hintSettingBase = new HintSettingBase ();
		if (Initializer.language == "Japanese") {
			hintSettingBase.hintTitle = hintSetting [hintID].hintTitle;
			hintSettingBase.hintDetail = hintSetting [hintID].hintDetail;
			hintSettingBase.hintMoreDetail = hintSetting [hintID].hintMoreDetail;
		} else {
			hintSettingBase.hintTitle = hintSetting_Overseas [hintID].hintTitle;
			hintSettingBase.hintDetail = hintSetting_Overseas [hintID].hintDetail;
			hintSettingBase.hintMoreDetail = hintSetting_Overseas [hintID].hintMoreDetail;
		}
		return hintSettingBase;
	}

	/// <summary>
	/// page is 1-based: page 1 covers IDs 1 to 7, page 2 covers 8 to 14, and page 3 covers 15 to
	/// 21.
	/// </summary>
	public Dictionary<int, HintSettingBase> GetHintDataList(int page)
	{
		//1ページに表示する数は7
		int firstHintID = 7 * (page - 1) + 1;
		// The chosen language's table is merged into this working dictionary; its values are the
		// table's own objects, not copies, so editing a returned entry changes the table.
		Dictionary<int, HintSettingBase> hintSettingBase = new Dictionary<int, HintSettingBase>();
		//言語を取得して一時試的に格納
		if (Initializer.language == "Japanese") {
			foreach (KeyValuePair<int, HintSettingBase> hint in hintSetting) {
				hintSettingBase[hint.Key] = hint.Value;
			}
		} else {
			foreach (KeyValuePair<int, HintSettingBase> hint in hintSetting_Overseas) {
				hintSettingBase[hint.Key] = hint.Value;
			}
		}
		//7件のデータだけ返却する
		Dictionary<int, HintSettingBase> returnHintSettingBase = new Dictionary<int, HintSettingBase>();
		// Walks up to seven consecutive IDs and stops at the first one past Count; with 15 hints,
		// page 3 starts at 15, adds it, then breaks at 16 and returns one entry. This treats Count
		// as the highest ID, so keys must be exactly 1 to Count.
		for (var i = firstHintID; i <= firstHintID + 6 ; i++) {
			if (i > hintSettingBase.Count) {
				break;
			}
			returnHintSettingBase [i] = hintSettingBase [i];
		}
		return returnHintSettingBase;
	}

	//ヒントリストのページの最大枚数を返却
	public static int GetMaxPage()
	{
		// The page count is the ceiling of count over seven: 15 hints gives 15 / 7 = 2 with
		// remainder 1, so 3 pages, while 14 would give exactly 2. Only the Japanese table is
		// counted, whatever the language.
		int listMax = hintSetting.Count;
		if (listMax % 7 == 0) {
			listMax = listMax / 7;
		} else {
			listMax = listMax / 7 + 1;
		}
		return listMax;
	}
}

/// <summary>
/// Three strings per hint: a title, a first hint and a more detailed one.
/// </summary>
public class HintSettingBase
{
	public string hintTitle;
	public string hintDetail;
	public string hintMoreDetail;

}
