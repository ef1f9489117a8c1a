/*
 * Stores a table of sound rows keyed "Group:name", using the groups Common, SFX and Map. Each row
 * gives a resource name, two mutex key strings, a delay, a loop flag and a volume. The first call
 * to any static accessor runs Dic, which fills the shared msData once behind msIsInit and returns
 * it; Lis and Tem both begin with that call. Lis collects every row whose key begins with the
 * given whole segments, so Lis("Common") selects one group. Tem joins its arguments into a single
 * key and looks that key up exactly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 声音数据类,自动生成,请勿修改!!!
/// </summary>
public class SoundTemplate
{

    /// <summary>
    /// 关键词
    /// </summary>
    public string key;

    /// <summary>
    /// 音效播放异斥不能与自己同名
    /// </summary>
    public string MutexSoundID;

    /// <summary>
    /// 音效播放异斥自己播放同时停止
    /// </summary>
    public string MutexAndStopSoundID;

    /// <summary>
    /// 资源名称
    /// </summary>
    public string Name;

    /// <summary>
    /// 声音播放延迟毫秒
    /// </summary>
    public float Delay;

    /// <summary>
    /// 声音播放是否循环
    /// </summary>
    public bool IsLoop;

    /// <summary>
    /// 声音播放音量大小(小数0-1)
    /// </summary>
    public float Volume;

    /// <summary>
    /// 构造方法
    /// </summary>
    public SoundTemplate()
    {
    }

    /// <summary>
    /// 获取符合筛选条件的数据List
    /// </summary>
    public static List<SoundTemplate> Lis(params object[] keys)
    {
        // Ensures the table is filled, so Lis can be the first call made on this class.
        Dic();
        // The prefix ends in ":" after each argument: Lis("Map") builds "Map:", and Lis("Common",
        // "jump") builds "Common:jump:", which matches none of the "Common:jump01"-style keys. A
        // partial segment name therefore returns an empty list.
        string key = string.Empty;
        foreach (object st1 in keys)
        {
            // Any object can be passed, because only its ToString text is used; a null argument
            // throws NullReferenceException here.
            key += st1.ToString() + ":";
        }
        // A fresh list is made on each call, but its elements are the shared row instances from
        // msData.
        List<SoundTemplate> lis = new List<SoundTemplate>();
        // The whole dictionary is walked on every call, and rows come back in its enumeration
        // order rather than in key order.
        foreach (var pair in msData)
        {
            // Adding ":" to the stored key stops a key from matching a longer sibling: Lis("SFX",
            // "bingo") builds "SFX:bingo:", which matches "SFX:bingo:" but not "SFX:bingo2:". The
            // one-argument StartsWith compares using the current culture.
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                lis.Add(pair.Value);
            }
        }
        // An empty list, never null, comes back when nothing matches; Lis() with no arguments
        // matches every row.
        return lis;
    }

    /// <summary>
    /// 返回字典格式的数据结构
    /// </summary>
    public static Dictionary<string, SoundTemplate> Dic()
    {
        // msIsInit is set before the first Add, so this block runs once and later calls only
        // return msData.
        if (!msIsInit)
        {
            msIsInit = true;
            SoundTemplate tem;
            // key = Common:button
            tem = new SoundTemplate();
            // Keys carry the group before the colon; Lis and Tem rely on that colon to tell
            // segments apart.
            tem.key = "Common:button";
            // Rows without a mutex hold string.Empty, not null, in both mutex fields.
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "button";
            // Delay is 0 and Volume is 1 in every row of this table.
            tem.Delay = 0;
            // IsLoop is false here and in every row except Common:jump12.
            tem.IsLoop = false;
            tem.Volume = 1;
            // Dictionary.Add throws ArgumentException on a repeated key, so each key string must
            // be unique across all groups.
            msData.Add(tem.key, tem);

            // key = Common:start
            tem = new SoundTemplate();
            tem.key = "Common:start";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "start";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump01
            tem = new SoundTemplate();
            tem.key = "Common:jump01";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            // From jump01 to jump12, Name differs from the key's last segment: Common:jump01 loads
            // "charging01". Code that needs the resource must read Name rather than derive it from
            // the key.
            tem.Name = "charging01";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump02
            tem = new SoundTemplate();
            tem.key = "Common:jump02";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging02";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump03
            tem = new SoundTemplate();
            tem.key = "Common:jump03";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging03";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump04
            tem = new SoundTemplate();
            tem.key = "Common:jump04";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging04";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump05
            tem = new SoundTemplate();
            tem.key = "Common:jump05";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging05";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump06
            tem = new SoundTemplate();
            tem.key = "Common:jump06";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging06";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump07
            tem = new SoundTemplate();
            tem.key = "Common:jump07";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging07";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump08
            tem = new SoundTemplate();
            tem.key = "Common:jump08";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging08";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump09
            tem = new SoundTemplate();
            tem.key = "Common:jump09";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging09";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump10
            tem = new SoundTemplate();
            tem.key = "Common:jump10";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging10";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump11
            tem = new SoundTemplate();
            tem.key = "Common:jump11";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging11";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:jump12
            tem = new SoundTemplate();
            tem.key = "Common:jump12";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "charging12";
            tem.Delay = 0;
            // Common:jump12 is the only row in this table with IsLoop set to true.
            tem.IsLoop = true;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:fall01
            tem = new SoundTemplate();
            tem.key = "Common:fall01";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            // Here the fall and bonus rows use the key's last segment as their Name, unlike the
            // jump rows above.
            tem.Name = "fall01";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:fall02
            tem = new SoundTemplate();
            tem.key = "Common:fall02";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "fall02";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:fall03
            tem = new SoundTemplate();
            tem.key = "Common:fall03";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "fall03";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus1
            tem = new SoundTemplate();
            tem.key = "Common:bonus1";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus1";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus2
            tem = new SoundTemplate();
            tem.key = "Common:bonus2";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus2";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus3
            tem = new SoundTemplate();
            tem.key = "Common:bonus3";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus3";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus4
            tem = new SoundTemplate();
            tem.key = "Common:bonus4";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus4";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus5
            tem = new SoundTemplate();
            tem.key = "Common:bonus5";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus5";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus6
            tem = new SoundTemplate();
            tem.key = "Common:bonus6";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus6";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:bonus7
            tem = new SoundTemplate();
            tem.key = "Common:bonus7";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "bonus7";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:coin
            tem = new SoundTemplate();
            tem.key = "Common:coin";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            // Common:coin loads the resource "charge", while SFX:bingo below loads "coin", so key
            // names and resource names do not line up.
            tem.Name = "charge";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:select
            tem = new SoundTemplate();
            tem.key = "Common:select";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "select";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Common:notice
            tem = new SoundTemplate();
            tem.key = "Common:notice";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "notice";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = SFX:bingo
            tem = new SoundTemplate();
            tem.key = "SFX:bingo";
            // Both SFX:bingo and SFX:bingo2 give "SFX:score" as their MutexSoundID. That string is
            // itself a key in this table, so Tem("SFX:score") or Tem("SFX", "score") returns the
            // row it names.
            tem.MutexSoundID = "SFX:score";
            // MutexAndStopSoundID is string.Empty in every row of this table.
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "coin";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = SFX:bingo2
            tem = new SoundTemplate();
            tem.key = "SFX:bingo2";
            tem.MutexSoundID = "SFX:score";
            tem.MutexAndStopSoundID = string.Empty;
            // bingo2 loads "bingo2", while bingo loads "coin"; each key maps to its own Name.
            tem.Name = "bingo2";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = SFX:score
            tem = new SoundTemplate();
            tem.key = "SFX:score";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            // SFX:score loads the resource "record", and no MutexSoundID is set on it.
            tem.Name = "record";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Map:rains
            tem = new SoundTemplate();
            // The Map group holds three rows: rains, snow and flower. Lis("Map") returns exactly
            // these.
            tem.key = "Map:rains";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "rains";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Map:snow
            tem = new SoundTemplate();
            tem.key = "Map:snow";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "snow";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

            // key = Map:flower
            tem = new SoundTemplate();
            tem.key = "Map:flower";
            tem.MutexSoundID = string.Empty;
            tem.MutexAndStopSoundID = string.Empty;
            tem.Name = "flower";
            tem.Delay = 0;
            tem.IsLoop = false;
            tem.Volume = 1;
            msData.Add(tem.key, tem);

        }
        // The live static dictionary is returned, not a copy, so changes made through it reach
        // every later Lis and Tem call.
        return msData;
    }

    /// <summary>
    /// 获取符合筛选条件的数据
    /// </summary>
    public static SoundTemplate Tem(params object[] keys)
    {
        // Fills the table first, so a lookup works even if it is the first access.
        Dic();
        // keys[0] is read without a length check, so Tem() with no arguments throws
        // IndexOutOfRangeException.
        System.Text.StringBuilder key = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Joining with ":" means Tem("Common", "button") and Tem("Common:button") build
                // the same key, "Common:button". Three or more arguments make a key with more
                // segments than any row here has.
                key.Append(":").Append(keys[i].ToString());
            }
        }
        SoundTemplate tem;
        // The lookup is exact and case-sensitive, so "common:button" is not found.
        if (msData.TryGetValue(key.ToString(), out tem))
        {
            return tem;
        }
        // A missing key returns null rather than throwing, so callers must check before reading
        // Name or Volume.
        return null;
    }

    /// <summary>
    /// 数据
    /// </summary>
    protected static Dictionary<string, SoundTemplate> msData = new Dictionary<string, SoundTemplate>();

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    protected static bool msIsInit = false;

}
