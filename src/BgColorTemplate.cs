/*
 * Serves a fixed, lazily built table of seven entries, each a string key with six integers. Dic
 * fills the shared dictionary on its first call and returns it, and Lis and Tem call it first so
 * they never read an unfilled table. Tem joins its arguments with colons and does an exact lookup.
 * Lis builds a colon-terminated prefix and collects every entry whose key matches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BgColorTemplate
{
    public static List<BgColorTemplate> Lis(params object[] keys)
    {
        Dic();
        string tkey = string.Empty;
        foreach (object keyValue in keys)
        {
            // Each key part is followed by a colon, so (1001) gives "1001:", and no arguments
            // leave an empty prefix that matches every entry.
            tkey = tkey + keyValue.ToString() + ":";
        }
        List<BgColorTemplate> ls = new List<BgColorTemplate>();
        foreach (var item in msData)
        {
            // Appending a colon to the stored key makes matching whole-segment: prefix "100:" does
            // not match "1001:", while "1001:" does.
            if ((item.Key.ToString() + ":").StartsWith(tkey))
            {
                ls.Add(item.Value);
            }
        }
        // Order follows the dictionary's enumeration, and an empty list means nothing matched.
        return ls;
    }

    public static Dictionary<string, BgColorTemplate> Dic()
    {
        if (!msIsInit)
        {
            // The flag is set before filling, so later calls skip straight to the return; Add
            // would throw on a duplicate key if filling ran twice.
            msIsInit = true;

            BgColorTemplate eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1001";
            eleTemplate.R1 = 198;
            eleTemplate.G1 = 232;
            eleTemplate.B1 = 217;
            eleTemplate.R2 = 126;
            eleTemplate.G2 = 191;
            eleTemplate.B2 = 185;
            // Each block creates a new instance before reusing the variable, so every key maps to
            // its own object.
            msData.Add(eleTemplate.key, eleTemplate);

            eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1002";
            eleTemplate.R1 = 198;
            eleTemplate.G1 = 230;
            eleTemplate.B1 = 232;
            eleTemplate.R2 = 126;
            eleTemplate.G2 = 164;
            eleTemplate.B2 = 191;
            msData.Add(eleTemplate.key, eleTemplate);

            eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1003";
            eleTemplate.R1 = 198;
            eleTemplate.G1 = 213;
            eleTemplate.B1 = 232;
            eleTemplate.R2 = 126;
            eleTemplate.G2 = 132;
            eleTemplate.B2 = 191;
            msData.Add(eleTemplate.key, eleTemplate);

            eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1004";
            eleTemplate.R1 = 200;
            eleTemplate.G1 = 198;
            eleTemplate.B1 = 232;
            eleTemplate.R2 = 152;
            eleTemplate.G2 = 126;
            eleTemplate.B2 = 191;
            msData.Add(eleTemplate.key, eleTemplate);

            eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1005";
            eleTemplate.R1 = 216;
            eleTemplate.G1 = 198;
            eleTemplate.B1 = 232;
            eleTemplate.R2 = 185;
            eleTemplate.G2 = 126;
            eleTemplate.B2 = 191;
            msData.Add(eleTemplate.key, eleTemplate);

            eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1006";
            eleTemplate.R1 = 232;
            eleTemplate.G1 = 198;
            eleTemplate.B1 = 230;
            eleTemplate.R2 = 191;
            eleTemplate.G2 = 126;
            eleTemplate.B2 = 164;
            msData.Add(eleTemplate.key, eleTemplate);

            eleTemplate = new BgColorTemplate();
            eleTemplate.key = "1007";
            eleTemplate.R1 = 198;
            eleTemplate.G1 = 232;
            eleTemplate.B1 = 200;
            eleTemplate.R2 = 126;
            eleTemplate.G2 = 191;
            eleTemplate.B2 = 152;
            msData.Add(eleTemplate.key, eleTemplate);

        }
        return msData;
    }

    public static BgColorTemplate Tem(params object[] keys)
    {
        Dic();
        // keys[0] is read without a length check, so a call with no arguments throws
        // IndexOutOfRangeException, and a null argument throws on ToString.
        System.Text.StringBuilder sb = new System.Text.StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // For example, ("10","01") gives "10:01", which is not among the seven stored
                // keys.
                sb.Append(":").Append(keys[i].ToString());
            }
        }

        BgColorTemplate m_BgColorTemplate;
        if (msData.TryGetValue(sb.ToString(), out m_BgColorTemplate))
        {
            return m_BgColorTemplate;
        }

        // An unknown key yields null rather than throwing, so callers have to check the result.
        return null;
    }
}
