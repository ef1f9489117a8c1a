/*
 * Holds a fixed table of fifteen rows keyed "1001" to "1015", each pairing an integer score with
 * one comma-separated string of level ids, all built in code on first use. Dic fills the shared
 * static msData once, guarded by msIsInit, and returns that same dictionary. Lis and Tem each call
 * Dic before reading, so callers can use any of the three in any order without a setup step. Lis
 * returns every row whose key begins with the given whole colon-separated segments. Tem joins its
 * arguments into one exact key and returns that row, or null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡组数据类,自动生成,请勿修改!!!
/// </summary>
public class RandomTemplate
{

    /// <summary>
    /// 关键词
    /// </summary>
    public string key;

    /// <summary>
    /// 距离得分
    /// </summary>
    public int score;

    /// <summary>
    /// 关卡
    /// </summary>
    public string levels;

    /// <summary>
    /// 构造方法
    /// </summary>
    public RandomTemplate()
    {
    }

    /// <summary>
    /// 获取符合筛选条件的数据List
    /// </summary>
    public static List<RandomTemplate> Lis(params object[] keys)
    {
        // Forces the one-time fill, so a Lis call made before any other access still sees every
        // row.
        Dic();
        // The prefix is built from each argument's ToString plus ":", so Lis("1002") gives "1002:"
        // and Lis() gives "", which every key matches, so Lis() returns the whole table.
        string key = string.Empty;
        foreach (object st1 in keys)
        {
            // A null argument throws NullReferenceException here, because ToString is called on it
            // directly.
            key += st1.ToString() + ":";
        }
        // A new list is made on each call, so callers may add to or sort it without touching
        // msData.
        List<RandomTemplate> lis = new List<RandomTemplate>();
        // Every entry is scanned on each call, so the cost grows with the table size. Results come
        // back in the dictionary's enumeration order, not sorted by key.
        foreach (var pair in msData)
        {
            // Adding ":" to the stored key makes the test match whole segments only: Lis("100")
            // builds "100:", and "1001:" does not start with it, so nothing is returned, while
            // Lis("1001") matches "1001:".
            if ((pair.Key.ToString() + ":").StartsWith(key))
            {
                // The list holds the same instances that msData holds, so changing a returned
                // row's fields changes what every later lookup sees.
                lis.Add(pair.Value);
            }
        }
        // If nothing matches, the list is empty rather than null.
        return lis;
    }

    /// <summary>
    /// 返回字典格式的数据结构
    /// </summary>
    public static Dictionary<string, RandomTemplate> Dic()
    {
        // msIsInit is set before any row is added, so the block runs only on the first call; later
        // calls skip straight to returning msData.
        if (!msIsInit)
        {
            msIsInit = true;
            RandomTemplate tem;
            // key = 1001
            tem = new RandomTemplate();
            // Dictionary.Add throws ArgumentException on a repeated key, so each key literal in
            // this block has to be distinct.
            tem.key = "1001";
            // Scores rise by 20 per row, from 0 at 1001 to 260 at 1014; 1015 then steps by 40 to
            // 300.
            tem.score = 0;
            // levels stays one raw string; nothing in this class splits it on ",".
            tem.levels = "1001,1002,1003,1004,1005,1006,1007,1008,1009,1010";
            msData.Add(tem.key, tem);

            // key = 1002
            tem = new RandomTemplate();
            tem.key = "1002";
            tem.score = 20;
            // This list starts with all of 1001's ids and then adds more ids after them.
            tem.levels = "1001,1002,1003,1004,1005,1006,1007,1008,1009,1010,1011,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1054,1058,1060,1062,1065,1092,1091";
            msData.Add(tem.key, tem);

            // key = 1003
            tem = new RandomTemplate();
            tem.key = "1003";
            tem.score = 40;
            tem.levels = "1001,1002,1003,1004,1005,1006,1007,1008,1009,1010,1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091";
            msData.Add(tem.key, tem);

            // key = 1004
            tem = new RandomTemplate();
            tem.key = "1004";
            tem.score = 60;
            // Ids can repeat inside one string, as 1033 and 1045 each do here, so splitting it
            // yields duplicate entries.
            tem.levels = "1001,1002,1003,1004,1005,1006,1007,1008,1009,1010,1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055";
            msData.Add(tem.key, tem);

            // key = 1005
            tem = new RandomTemplate();
            tem.key = "1005";
            tem.score = 80;
            tem.levels = "1001,1002,1003,1004,1005,1006,1007,1008,1009,1010,1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078";
            msData.Add(tem.key, tem);

            // key = 1006
            tem = new RandomTemplate();
            tem.key = "1006";
            tem.score = 100;
            tem.levels = "1001,1002,1003,1004,1005,1006,1007,1008,1009,1010,1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036";
            msData.Add(tem.key, tem);

            // key = 1007
            tem = new RandomTemplate();
            tem.key = "1007";
            tem.score = 120;
            // Unlike 1006, this list skips 1007 to 1010 after 1006, so a row's list is not always
            // a superset of the row before it.
            tem.levels = "1001,1002,1003,1004,1005,1006,1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036";
            msData.Add(tem.key, tem);

            // key = 1008
            tem = new RandomTemplate();
            tem.key = "1008";
            tem.score = 140;
            // From this row on, the lists start at 1011 and also drop 1001 to 1006.
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036";
            msData.Add(tem.key, tem);

            // key = 1009
            tem = new RandomTemplate();
            tem.key = "1009";
            tem.score = 160;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036";
            msData.Add(tem.key, tem);

            // key = 1010
            tem = new RandomTemplate();
            tem.key = "1010";
            tem.score = 180;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081,1082,1068,1069,1072,1086,1081";
            msData.Add(tem.key, tem);

            // key = 1011
            tem = new RandomTemplate();
            tem.key = "1011";
            tem.score = 200;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081,1082,1068,1069,1072,1086,1081,1087,1088,1089,1091";
            msData.Add(tem.key, tem);

            // key = 1012
            tem = new RandomTemplate();
            tem.key = "1012";
            tem.score = 220;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081,1082,1068,1069,1072,1086,1081,1087,1088,1089,1091,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069";
            msData.Add(tem.key, tem);

            // key = 1013
            tem = new RandomTemplate();
            tem.key = "1013";
            tem.score = 240;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081,1082,1068,1069,1072,1086,1081,1087,1088,1089,1091,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081";
            msData.Add(tem.key, tem);

            // key = 1014
            tem = new RandomTemplate();
            tem.key = "1014";
            tem.score = 260;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081,1082,1068,1069,1072,1086,1081,1087,1088,1089,1091";
            msData.Add(tem.key, tem);

            // key = 1015
            tem = new RandomTemplate();
            tem.key = "1015";
            // The score jumps by 40 here, from 260 to 300, instead of the usual 20.
            tem.score = 300;
            tem.levels = "1011,1012,1015,1018,1021,1024,1028,1031,1033,1035,1038,1046,1014,1017,1020,1023,1027,1030,1032,1034,1037,1045,1047,1050,1051,1055,1059,1061,1063,1066,1069,1083,1054,1058,1060,1062,1065,1092,1091,1013,1016,1019,1022,1026,1029,1033,1036,1039,1040,1041,1042,1043,1044,1045,1049,1052,1055,1064,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1067,1068,1069,1072,1086,1081,1082,1078,1049,1048,1046,1044,1043,1040,1039,1035,1036,1081,1082,1068,1069,1072,1086,1081,1087,1088,1089,1091,1021,1024,1028,1031,1033,1035";
            msData.Add(tem.key, tem);

        }
        // The live static dictionary is returned, not a copy, so adding or removing entries
        // through it changes what Lis and Tem find later.
        return msData;
    }

    /// <summary>
    /// 获取符合筛选条件的数据
    /// </summary>
    public static RandomTemplate Tem(params object[] keys)
    {
        // Fills the table first, so Tem works as the first call made on this class.
        Dic();
        // keys[0] is read unconditionally, so Tem() with no arguments throws
        // IndexOutOfRangeException, and a null first argument throws NullReferenceException.
        System.Text.StringBuilder key = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Arguments are joined with ":" and no trailing colon: Tem("1002") looks up
                // "1002", and Tem("1002", 5) looks up "1002:5", which is not a key in this
                // one-segment table.
                key.Append(":").Append(keys[i].ToString());
            }
        }
        RandomTemplate tem;
        // TryGetValue does an exact, case-sensitive match and does not throw on a missing key.
        if (msData.TryGetValue(key.ToString(), out tem))
        {
            return tem;
        }
        // A missing key gives null, so callers must check the result before reading score or
        // levels.
        return null;
    }

    /// <summary>
    /// 数据
    /// </summary>
    protected static Dictionary<string, RandomTemplate> msData = new Dictionary<string, RandomTemplate>();

    /// <summary>
    /// 是否已经初始化
    /// </summary>
    protected static bool msIsInit = false;

}
