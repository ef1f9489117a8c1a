/*
 * Keeps six store rows keyed by single words, each with an icon name, a store product id string
 * and a coin amount. The first access to Lis, Dic or Tem builds the rows into the shared msData
 * through Dic. Tem returns the row for an exact key such as "NoAds", or null. Lis matches whole
 * leading segments of a key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店数据类,自动生成,请勿修改!!!
/// </summary>
public class StoreTemplate
{

    /// <summary>
    /// 关键词
    /// </summary>
    public string key;

    /// <summary>
    /// 图标
    /// </summary>
    public string Icon;

    /// <summary>
    /// 应用商店ID
    /// </summary>
    public string IapId;

    /// <summary>
    /// 获得金币
    /// </summary>
    public int GetCoin;

    /// <summary>
    /// 构造方法
    /// </summary>
    public StoreTemplate()
    {
    }

    /// <summary>
    /// 获取符合筛选条件的数据List
    /// </summary>
    public static List<StoreTemplate> Lis(params object[] keys)
    {
        // Fills the table first, so Lis works as the first call made on this class.
        Dic();
        string key = string.Empty;
        foreach (object st1 in keys)
        {
            key += st1.ToString() + ":";
        }
        List<StoreTemplate> lis = new List<StoreTemplate>();
        foreach (var pair in msData)
        {
            // Keys here have one segment, so Lis("Game") builds "Game:" and matches only the
            // "Game" row; Lis() returns all six rows.
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                lis.Add(pair.Value);
            }
        }
        return lis;
    }

    /// <summary>
    /// 返回字典格式的数据结构
    /// </summary>
    public static Dictionary<string, StoreTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before the first Add, so the rows are created only once.
            msIsInit = true;
            StoreTemplate tem;
            // key = GetAll
            tem = new StoreTemplate();
            tem.key = "GetAll";
            tem.Icon = "Store_Get All";
            // IapId is kept as an opaque string; nothing here parses it.
            tem.IapId = "lb20160302ppprpgetall";
            // GetCoin ranges from 0 to 500 across the rows, and this row has the largest value.
            tem.GetCoin = 500;
            msData.Add(tem.key, tem);

            // key = Game
            tem = new StoreTemplate();
            tem.key = "Game";
            tem.Icon = "Store_Get All Games";
            tem.IapId = "lb20160302ppprpgetgames";
            tem.GetCoin = 250;
            msData.Add(tem.key, tem);

            // key = Item
            tem = new StoreTemplate();
            tem.key = "Item";
            tem.Icon = "Store_Get All Items";
            tem.IapId = "lb20160302ppprpgetitems";
            tem.GetCoin = 150;
            msData.Add(tem.key, tem);

            // key = NoAds
            tem = new StoreTemplate();
            tem.key = "NoAds";
            tem.Icon = "Store_ads";
            tem.IapId = "lb20160302ppprpremoveads";
            // NoAds grants 0 coins, so its GetCoin does not hold a positive amount.
            tem.GetCoin = 0;
            msData.Add(tem.key, tem);

            // key = Dress
            tem = new StoreTemplate();
            tem.key = "Dress";
            tem.Icon = "Store_Get All Decorates";
            tem.IapId = "lb20160302ppprpgetcostumes";
            // Dress and Item both grant 150, and Game and Pony both grant 250, so GetCoin alone
            // does not identify a row.
            tem.GetCoin = 150;
            msData.Add(tem.key, tem);

            // key = Pony
            tem = new StoreTemplate();
            tem.key = "Pony";
            tem.Icon = "Store_Get All Pony";
            tem.IapId = "lb20160302ppprpgetpony";
            tem.GetCoin = 250;
            msData.Add(tem.key, tem);

        }
        // The live dictionary is returned, not a copy, so edits made through it change what later
        // lookups return.
        return msData;
    }

    /// <summary>
    /// 获取符合筛选条件的数据
    /// </summary>
    public static StoreTemplate Tem(params object[] keys)
    {
        Dic();
        // keys[0] is read directly, so Tem() with no arguments throws IndexOutOfRangeException.
        System.Text.StringBuilder key = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key.Append(":").Append(keys[i].ToString());
            }
        }
        StoreTemplate tem;
        // The match is exact and case-sensitive, so Tem("noads") is not found.
        if (msData.TryGetValue(key.ToString(), out tem))
        {
            return tem;
        }
        // A missing key returns null, so callers must check before reading IapId or GetCoin.
        return null;
    }

    /// <summary>
    /// 数据
    /// </summary>
    protected static Dictionary<string, StoreTemplate> msData = new Dictionary<string, StoreTemplate>();

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    protected static bool msIsInit = false;

}
