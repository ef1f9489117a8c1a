/*
 * Holds a one-row table whose key "1001" points to two other key strings, "1002" and "1003". Dic
 * builds it once into the shared msData, and Lis and Tem read it after calling Dic.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 开始框数据类,自动生成,请勿修改!!!
/// </summary>
public class StartBoxTemplate
{

    /// <summary>
    /// 关键词
    /// </summary>
    public string key;

    /// <summary>
    /// 修改地图Key1
    /// </summary>
    public string MapObjectKey01;

    /// <summary>
    /// 修改地图Key2
    /// </summary>
    public string MapObjectKey02;

    /// <summary>
    /// 构造方法
    /// </summary>
    public StartBoxTemplate()
    {
    }

    /// <summary>
    /// 获取符合筛选条件的数据List
    /// </summary>
    public static List<StartBoxTemplate> Lis(params object[] keys)
    {
        // Triggers the one-time fill before the prefix scan.
        Dic();
        string key = string.Empty;
        foreach (object st1 in keys)
        {
            key += st1.ToString() + ":";
        }
        List<StartBoxTemplate> lis = new List<StartBoxTemplate>();
        foreach (var pair in msData)
        {
            // With only key "1001", Lis() or Lis("1001") returns that one row, and any other
            // argument returns an empty list.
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
    public static Dictionary<string, StartBoxTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before the Add, so repeated calls never add "1001" twice, which would throw.
            msIsInit = true;
            StartBoxTemplate tem;
            // key = 1001
            tem = new StartBoxTemplate();
            tem.key = "1001";
            // These two values are plain strings; nothing in this class checks them against any
            // table.
            tem.MapObjectKey01 = "1002";
            tem.MapObjectKey02 = "1003";
            msData.Add(tem.key, tem);

        }
        return msData;
    }

    /// <summary>
    /// 获取符合筛选条件的数据
    /// </summary>
    public static StartBoxTemplate Tem(params object[] keys)
    {
        Dic();
        // Tem() with no arguments throws IndexOutOfRangeException, because keys[0] is read
        // directly.
        System.Text.StringBuilder key = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key.Append(":").Append(keys[i].ToString());
            }
        }
        StartBoxTemplate tem;
        if (msData.TryGetValue(key.ToString(), out tem))
        {
            return tem;
        }
        // Any key other than "1001" gives null.
        return null;
    }

    /// <summary>
    /// 数据
    /// </summary>
    protected static Dictionary<string, StartBoxTemplate> msData = new Dictionary<string, StartBoxTemplate>();

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    protected static bool msIsInit = false;

}
