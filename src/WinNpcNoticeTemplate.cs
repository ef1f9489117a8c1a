/*
 * Holds nine score notices keyed "1001" to "1009", each pairing a Score with a colored message in
 * Chinese or English, chosen by the settings language. It follows the same pattern as the string
 * table. Dic fills a static dictionary once and returns it, while Lis and Tem call Dic first and
 * then do a prefix scan or an exact lookup. Keys here have no "@" prefix.
 */
using System;    
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using UnityEngine;
using TORVILOR;

// 多语言
public class WinNpcNoticeTemplate
{
    public string key;
    /// <summary>
    /// Rises with the percentage shown in Descrip: 35 pairs with 10%, 95 with 20%, and so on up to
    /// 1000 with 90%. Both tables use the same values.
    /// </summary>
    public int   Score;
    /// <summary>
    /// Message with a Unity rich-text color tag around the percentage.
    /// </summary>
    public string Descrip;

    /// <summary>
    /// Separate from the string table's dictionary, so each class builds and caches its own data.
    /// </summary>
    protected static Dictionary<string, WinNpcNoticeTemplate> msData = new Dictionary<string, WinNpcNoticeTemplate>();
	protected static bool msIsInit = false;
	
    public WinNpcNoticeTemplate()
	{
	}

	/// <summary>
	/// Matches whole segments only. Lis("100") builds the prefix "100:", which no key satisfies
	/// because "1001:" does not start with it, so an empty list comes back.
	/// </summary>
	public static List<WinNpcNoticeTemplate> Lis(params object[] keys)
	{
	    Dic();
	    var keyStr = string.Empty;
	    foreach (var key in keys)
	    {
	        keyStr += key.ToString() + ":";
	    }
        List<WinNpcNoticeTemplate> lt = new List<WinNpcNoticeTemplate>();
	    foreach (var kv in msData)
	    {
	        if ((kv.Key.ToString() + ":").StartsWith(keyStr))
	        {
	            lt.Add(kv.Value);
	        }
	    }
        return lt;
	}

    public static Dictionary<string, WinNpcNoticeTemplate> Dic()
	{
		if(!msIsInit)
		{
			msIsInit = true;
			WinNpcNoticeTemplate tem;

			// Only "chinese" after lowercasing selects the Chinese messages; the Score values are
			// the same either way.
			var language = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString().ToLower();

			if (language == "chinese")
			{
				tem = new WinNpcNoticeTemplate();
				tem.key = "1001";
			    tem.Score = 35;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>10%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1002";
			    tem.Score = 95;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>20%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1003";
			    tem.Score = 175;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>30%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1004";
			    tem.Score = 260;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>40%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1005";
			    tem.Score = 365;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>50%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1006";
			    tem.Score = 480;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>60%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1007";
			    tem.Score = 625;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>70%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1008";
			    tem.Score = 850;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>80%</color> 的玩家!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1009";
			    tem.Score = 1000;
			    tem.Descrip = "你刚刚击败了 <color=#89f244>90%</color> 的玩家!";
				msData.Add(tem.key, tem);
			}
			else
			{

				// Keeps the same keys and scores as the Chinese branch; only Descrip changes.
				tem = new WinNpcNoticeTemplate();
				tem.key = "1001";
			    tem.Score = 35;
				tem.Descrip = "You defeated <color=#89f244>10%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1002";
			    tem.Score = 95;
				tem.Descrip = "You defeated <color=#89f244>20%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1003";
			    tem.Score = 175;
				tem.Descrip = "You defeated <color=#89f244>30%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1004";
			    tem.Score = 260;
				tem.Descrip = "You defeated <color=#89f244>40%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1005";
			    tem.Score = 365;
				tem.Descrip = "You defeated <color=#89f244>50%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1006";
			    tem.Score = 480;
				tem.Descrip = "You defeated <color=#89f244>60%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1007";
			    tem.Score = 625;
				tem.Descrip = "You defeated <color=#89f244>70%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1008";
			    tem.Score = 850;
				tem.Descrip = "You defeated <color=#89f244>80%</color> Players!";
				msData.Add(tem.key, tem);

				tem = new WinNpcNoticeTemplate();
				tem.key = "1009";
			    tem.Score = 1000;
				tem.Descrip = "You defeated <color=#89f244>90%</color> Players!";
				msData.Add(tem.key, tem);
			}
		}
		return msData;
	}

	/// <summary>
	/// Tem("1005") returns the entry with Score 365. An unknown key gives null, and calling with no
	/// keys throws.
	/// </summary>
	public static WinNpcNoticeTemplate Tem(params object[] keys)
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

	    WinNpcNoticeTemplate template;
	    if (msData.TryGetValue(sb.ToString(), out template))
	    {
	        return template;
	    }
	    return null;
	}
}
