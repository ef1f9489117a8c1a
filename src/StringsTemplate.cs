/*
 * Holds a fixed table of localized strings keyed "@1001" to "@1035", built in code rather than
 * loaded from a file. Dic fills the shared static dictionary on its first call, picking Chinese or
 * English text from the language in the settings asset. Every later call returns that same
 * dictionary. Lis and Tem both call Dic first, so callers need no setup. Tem fetches one entry by
 * an exact key, while Lis collects every entry whose key starts with the given colon-joined
 * segments.
 */
using System;    
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using UnityEngine;
using TORVILOR;

// 多语言
public class StringsTemplate
{
    /// <summary>
    /// Lookup key, also used as the dictionary key when Dic adds the entry; both language tables
    /// use the same 35 keys.
    /// </summary>
    public string key;
    /// <summary>
    /// Display text or, for some entries, a name or path; it may hold {0} or {1} format slots and
    /// Unity rich-text tags such as size and color.
    /// </summary>
    public string text;

    /// <summary>
    /// Shared by every caller for the life of the process. Dic returns this instance itself, so any
    /// change a caller makes to it is seen by Lis and Tem.
    /// </summary>
    protected static Dictionary<string, StringsTemplate> msData = new Dictionary<string, StringsTemplate>();
	/// <summary>
	/// Set before the table is filled, so the fill runs at most once. The language is read only at
	/// that moment, and changing the setting later does not rebuild the table.
	/// </summary>
	protected static bool msIsInit = false;
	
    public StringsTemplate()
	{
	}

	public static List<StringsTemplate> Lis(params object[] keys)
	{
	    Dic();
	    var keyStr = string.Empty;
	    foreach (var key in keys)
	    {
	        keyStr += key.ToString() + ":";
	    }
        List<StringsTemplate> lt = new List<StringsTemplate>();
	    // Scans the whole table, so the cost grows with its size. Results follow the dictionary's
	    // enumeration order, which Dictionary does not promise to match insertion order.
	    foreach (var kv in msData)
	    {
	        if ((kv.Key.ToString() + ":").StartsWith(keyStr))
	        {
	            lt.Add(kv.Value);
	        }
	    }
        return lt;
	}

    /// <summary>
    /// Builds the table on the first call and returns the shared dictionary on every call.
    /// </summary>
    public static Dictionary<string, StringsTemplate> Dic()
	{
		if(!msIsInit)
		{
			msIsInit = true;
			StringsTemplate tem;

			// Reads the language from the settings asset and lowercases its name. Only "chinese"
			// selects the Chinese table; any other value falls through to English.
			var language = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString().ToLower();

			if (language == "chinese")
			{
				// Dictionary.Add throws on a repeated key, so each key may appear only once within
				// a branch.
				tem = new StringsTemplate();
				tem.key = "@1001";
				tem.text = "信息";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1002";
				tem.text = "联系我们";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1003";
				tem.text = "关注我们";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1004";
				tem.text = "给我们点赞";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1005";
				tem.text = "分数";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1006";
				tem.text = "高分记录";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1007";
				tem.text = "继续？";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1008";
				tem.text = "看广告续命？";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1009";
				tem.text = "确定";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1010";
				tem.text = "点击跳过";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				// The {0} slot is left for the caller to fill, for example with string.Format.
				tem.key = "@1011";
				tem.text = "高分记录 {0}";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1012";
				tem.text = "Buddy Flip";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1013";
				tem.text = "我刚刚在#欢乐跳跳跳中达到了{0}分! 敢来来挑战我吗？";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1014";
				tem.text = "选择角色";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1015";
				tem.text = "<size=17><color=#535353FF>+ {0}</color></size>";
				msData.Add(tem.key, tem);

				// This entry takes two slots, {0} and {1}.
				tem = new StringsTemplate();
				tem.key = "@1016";
				tem.text = "<size=17><color=#535353FF>+ {0}</color></size><color=#FFF80BFF><size=17><b> X {1}</b></size></color>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1017";
				tem.text = "<size=20>不错!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1018";
				tem.text = "<size=22>真棒!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1019";
				tem.text = "<size=24>完美!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1020";
				tem.text = "<size=26>精彩!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1021";
				tem.text = "<size=28>惊人!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1022";
				tem.text = "<size=30>不可思议!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1023";
				tem.text = "<size=32>难以置信!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1024";
				tem.text = "<size=34>大师级别!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1025";
				tem.text = "<size=28>特别奖励!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1026";
				tem.text = "<color=#ECF71BFF>新纪录 !</color>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1027";
				tem.text = "高分记录  {0}";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1028";
				tem.text = "点击开始";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1029";
				tem.text = "点击，按住，放手！";
				msData.Add(tem.key, tem);

				// Entries @1030 to @1032 and @1034 hold names or paths rather than display text,
				// with a _CN part in this table and without it in the English one.
				tem = new StringsTemplate();
				tem.key = "@1030";
				tem.text = "MainTitle_CN";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1031";
				tem.text = "Progress01_CN";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1032";
				tem.text = "Icon_Challenge_CN";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1033";
				tem.text = "点击后重新开始";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1034";
				tem.text = "Particles/Newrecord_CN/Newrecord_CN";
				msData.Add(tem.key, tem);
				
				tem = new StringsTemplate();
				// Only the Chinese table gives @1035 any text.
				tem.key = "@1035";
				tem.text = "抵制不良游戏，拒绝盗版游戏。注意自我保护，谨防上当受骗。适度游戏益脑，沉迷游戏伤身。合理安排时间，享受健康生活。";
				msData.Add(tem.key, tem);
			}
			else
			{
				// Defines the same keys as the Chinese branch, so lookups by key succeed in either
				// language.
				tem = new StringsTemplate();
				tem.key = "@1001";
				tem.text = "Info";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1002";
				tem.text = "Contact us";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1003";
				tem.text = "Follow us";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1004";
				tem.text = "Like us";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1005";
				tem.text = "SCORE";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1006";
				tem.text = "Best";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1007";
				tem.text = "Continue?";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1008";
				tem.text = "WATCH A SHORT VIDEO FOR A SECOND CHANCE?";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1009";
				tem.text = "OK";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1010";
				tem.text = "Touch to Skip";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1011";
				tem.text = "BEST {0}";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1012";
				tem.text = "Buddy Flip";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1013";
				tem.text = "I just scored {0} points in #BuddyFlip! Can you beat my score?";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1014";
				tem.text = "CHOOSE A BUDDY";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1015";
				tem.text = "<size=17><color=#535353FF>+ {0}</color></size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1016";
				tem.text = "<size=17><color=#535353FF>+ {0}</color></size><color=#FFF80BFF><size=17><b> X {1}</b></size></color>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1017";
				tem.text = "<size=20>GOOD!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1018";
				tem.text = "<size=22>GREAT!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1019";
				tem.text = "<size=24>PERFECT!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1020";
				tem.text = "<size=26>BRILLIANT!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1021";
				tem.text = "<size=28>FABULOUS!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1022";
				tem.text = "<size=30>INCREDIBLE!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1023";
				tem.text = "<size=32>UNBELIEVABLE!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1024";
				tem.text = "<size=34>MASTER PIECE!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1025";
				tem.text = "<size=28>BONUS REWARD!</size>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1026";
				tem.text = "<color=#ECF71BFF>NEW RECORD !</color>";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1027";
				tem.text = "BEST  {0}";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1028";
				tem.text = "TAP TO START";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1029";
				tem.text = "Tap, hold and release!";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1030";
				tem.text = "MainTitle";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1031";
				tem.text = "Progress01";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1032";
				tem.text = "Icon_Challenge";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1033";
				tem.text = "TAP TO RESTART";
				msData.Add(tem.key, tem);

				tem = new StringsTemplate();
				tem.key = "@1034";
				tem.text = "Particles/Newrecord/Newrecord";
				msData.Add(tem.key, tem);


				// This entry still exists with empty text, so Tem returns an entry rather than
				// null for @1035.
				tem = new StringsTemplate();
				tem.key = "@1035";
				tem.text = "";
				msData.Add(tem.key, tem);
			}
		}
		return msData;
	}

	public static StringsTemplate Tem(params object[] keys)
	{
	    Dic();
	    System.Text.StringBuilder sb = new System.Text.StringBuilder(keys[0].ToString());
	    if (keys.Length > 1)
	    {
	        for (int i = 1; i < keys.Length; i++)
	        {
	            sb.Append(":").Append(keys[i].ToString());
	        }
	    }

	    StringsTemplate template;
	    if (msData.TryGetValue(sb.ToString(), out template))
	    {
	        return template;
	    }
	    return null;
	}
}
