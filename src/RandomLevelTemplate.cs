/*
 * Builds a fixed table of 92 rows keyed "1001" to "1092", each holding a comma-separated string of
 * four-digit ids, and serves prefix and exact lookups over it. Dic fills the shared static
 * dictionary once on its first call, with no language or setting involved, and hands back the same
 * instance on every call. Lis and Tem call Dic before reading, so neither needs any setup; Lis
 * collects every row whose key starts with the colon-joined arguments, and Tem returns the row
 * whose key equals them, or null. The box strings are stored as written and never split or checked
 * here.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One row of the table, plus static lookups over all rows; returned rows are the shared instances,
/// so a caller changing box changes it for everyone.
/// </summary>
public class RandomLevelTemplate
{
    /// <summary>
    /// The same string the row is stored under; all keys here are four digits with no colon, from
    /// "1001" to "1092".
    /// </summary>
    public string key;
	/// <summary>
	/// Two or three four-digit ids joined by commas with no spaces, e.g. "1028,1019,1004" for
	/// "1001"; every id in the table lies between 1001 and 1030, and a caller needing single ids
	/// must split the string itself.
	/// </summary>
	public string box;

    /// <summary>
    /// Process-wide storage shared by Lis, Tem and every caller of Dic, which returns this object
    /// rather than a copy.
    /// </summary>
    protected static Dictionary<string, RandomLevelTemplate> msData = new Dictionary<string, RandomLevelTemplate>();
    /// <summary>
    /// Once true, Dic skips filling, so the rows are built at most once per process.
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// Gathers rows by key prefix into a fresh list; for example Lis("1050") matches only key
    /// "1050", and Lis() matches all 92 rows.
    /// </summary>
    public static List<RandomLevelTemplate> Lis(params object[] keys)
    {
        Dic();
        // The prefix starts empty; with no arguments it stays empty and every stored key passes
        // the StartsWith test.
        string key = string.Empty;
        foreach (object obj in keys)
        {
            // For each part a colon is appended after it, so ("1001") yields "1001:"; a null part
            // throws a NullReferenceException from ToString.
            key = key + obj.ToString() + ":";
        }
        List<RandomLevelTemplate> result = new List<RandomLevelTemplate>();
        foreach (KeyValuePair<string, RandomLevelTemplate> item in msData)
        {
            // The stored key also gets a colon before comparison, so "1001:" matches key "1001"
            // but would not match a longer key such as "10011".
            if ((item.Key.ToString() + ":").StartsWith(key))
            {
                result.Add(item.Value);
            }
        }
        // A new list on every call; adding to or removing from it leaves the shared table
        // untouched, though the rows inside are shared.
        return result;
    }
    /// <summary>
    /// Fills the table on the first call and returns the shared dictionary; unlike the character
    /// table, nothing here depends on the language setting.
    /// </summary>
    public static Dictionary<string,RandomLevelTemplate> Dic()
    {
        if( !msIsInit )
        {
            // The flag goes up before the first Add, so a later call never refills the table, even
            // if an Add below throws part-way.
            msIsInit = true;
            RandomLevelTemplate tmpTemplate;
			
			// Each block creates a new row, sets key and box, and adds it under its key; reusing a
			// key already added would make Dictionary.Add throw ArgumentException during the first
			// fill.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1001";
			tmpTemplate.box = "1028,1019,1004"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1002";
			tmpTemplate.box = "1013,1014,1019"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1003";
			tmpTemplate.box = "1028,1029,1030"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1004";
			tmpTemplate.box = "1030,1014,1003"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1005";
			tmpTemplate.box = "1004,1014,1028"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1006";
			tmpTemplate.box = "1030,1028,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1007";
			tmpTemplate.box = "1026,1003,1013"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1008";
			tmpTemplate.box = "1011,1014,1026"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1009";
			tmpTemplate.box = "1026,1002,1003"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1010";
			tmpTemplate.box = "1004,1003,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// One of the rows with only two ids in box; rows with two and three ids are mixed
			// throughout, so readers of box cannot assume a fixed count.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1011";
			tmpTemplate.box = "1005,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1012";
			tmpTemplate.box = "1002,1005,1003"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1013";
			tmpTemplate.box = "1005,1004,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1014";
			tmpTemplate.box = "1015,1011"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// Here box repeats the row's own key as its first id; nothing in this class treats
			// that specially.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1015";
			tmpTemplate.box = "1015,1013"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1016";
			tmpTemplate.box = "1001,1015,1014"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1017";
			tmpTemplate.box = "1018,1019"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1018";
			tmpTemplate.box = "1018,1026"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1019";
			tmpTemplate.box = "1005,1018,1028"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1020";
			tmpTemplate.box = "1016,1029"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1021";
			tmpTemplate.box = "1004,1016,1030"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1022";
			tmpTemplate.box = "1016,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1023";
			tmpTemplate.box = "1001,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1024";
			tmpTemplate.box = "1001,1003,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1025";
			tmpTemplate.box = "1001,1004"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1026";
			tmpTemplate.box = "1001,1011"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1027";
			tmpTemplate.box = "1008,1013"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1028";
			tmpTemplate.box = "1008,1014,1026"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1029";
			tmpTemplate.box = "1008,1019"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1030";
			tmpTemplate.box = "1023,1026"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1031";
			tmpTemplate.box = "1023,1030,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1032";
			tmpTemplate.box = "1024,1028"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1033";
			tmpTemplate.box = "1024,1002"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1034";
			tmpTemplate.box = "1025,1026"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1035";
			tmpTemplate.box = "1025,1028"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1036";
			tmpTemplate.box = "1025,1029"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1037";
			tmpTemplate.box = "1005,1023"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1038";
			tmpTemplate.box = "1015,1024"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1039";
			tmpTemplate.box = "1018,1025"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1040";
			tmpTemplate.box = "1016,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1041";
			tmpTemplate.box = "1005,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1042";
			tmpTemplate.box = "1015,1008"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1043";
			tmpTemplate.box = "1018,1023"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1044";
			tmpTemplate.box = "1016,1025"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1045";
			tmpTemplate.box = "1001,1008"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1046";
			tmpTemplate.box = "1008,1023"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1047";
			tmpTemplate.box = "1024,1025"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1048";
			tmpTemplate.box = "1023,1024"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1049";
			tmpTemplate.box = "1008,1025"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// From "1050" on, runs of consecutive rows share their first id, e.g. "1050" to "1053"
			// all begin with 1007; the ids 1006, 1007, 1009, 1010, 1012, 1017, 1020, 1021 and 1022
			// appear only from this row on and only in the first position.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1050";
			tmpTemplate.box = "1007,1002,1003"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1051";
			tmpTemplate.box = "1007,1003,1004"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1052";
			tmpTemplate.box = "1007,1014,1011"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1053";
			tmpTemplate.box = "1007,1026,1013"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1054";
			tmpTemplate.box = "1021,1003,1014"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// From "1050" on, this is the only row whose box holds two ids instead of three.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1055";
			tmpTemplate.box = "1021,1030"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1056";
			tmpTemplate.box = "1021,1029,1005"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1057";
			tmpTemplate.box = "1021,1030,1015"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1058";
			tmpTemplate.box = "1007,1005,1018"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1059";
			tmpTemplate.box = "1007,1015,1016"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1060";
			tmpTemplate.box = "1021,1018,1030"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1061";
			tmpTemplate.box = "1021,1023,1029"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1062";
			tmpTemplate.box = "1006,1002,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1063";
			tmpTemplate.box = "1006,1013,1005"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1064";
			tmpTemplate.box = "1006,1019,1024"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1065";
			tmpTemplate.box = "1017,1030,1018"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1066";
			tmpTemplate.box = "1017,1028,1015"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1067";
			tmpTemplate.box = "1017,1026,1005"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// Rows "1068" to "1072" all begin with 1012, and "1080" to "1082" start with it again
			// after other runs in between.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1068";
			tmpTemplate.box = "1012,1002,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1069";
			tmpTemplate.box = "1012,1003,1008"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1070";
			tmpTemplate.box = "1012,1005,1023"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1071";
			tmpTemplate.box = "1012,1018,1024"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1072";
			tmpTemplate.box = "1012,1016,1025"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1073";
			tmpTemplate.box = "1020,1011,1005"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1074";
			tmpTemplate.box = "1020,1013,1018"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1075";
			tmpTemplate.box = "1020,1014,1016"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1076";
			tmpTemplate.box = "1020,1019,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1077";
			tmpTemplate.box = "1022,1015,1008"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1078";
			tmpTemplate.box = "1022,1018,1023"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1079";
			tmpTemplate.box = "1022,1016,1025"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1080";
			tmpTemplate.box = "1012,1001,1005"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1081";
			tmpTemplate.box = "1012,1008,1015"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1082";
			tmpTemplate.box = "1012,1023,1018"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1083";
			tmpTemplate.box = "1020,1024,1016"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1084";
			tmpTemplate.box = "1020,1025,1018"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1085";
			tmpTemplate.box = "1022,1001,1023"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1086";
			tmpTemplate.box = "1022,1008,1024"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// Rows "1087" to "1089" begin with 1009 and rows "1090" to "1092" with 1010.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1087";
			tmpTemplate.box = "1009,1002,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1088";
			tmpTemplate.box = "1009,1003,1013"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1089";
			tmpTemplate.box = "1009,1013,1028"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1090";
			tmpTemplate.box = "1010,1008,1026"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1091";
			tmpTemplate.box = "1010,1014,1024"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
			// The last row, giving 92 rows in all from "1001" to "1092" with no gaps in the key
			// sequence.
			tmpTemplate = new RandomLevelTemplate();
			tmpTemplate.key = "1092";
			tmpTemplate.box = "1010,1025,1001"; 
            msData.Add(tmpTemplate.key, tmpTemplate);
			
        }
        // The returned dictionary is the live table, so anything a caller adds or removes through
        // it is seen by later Lis and Tem calls.
        return msData;
    }
    /// <summary>
    /// Exact lookup: the parts are joined with colons and the resulting string must equal a stored
    /// key; a miss gives null rather than an exception.
    /// </summary>
    public static RandomLevelTemplate Tem(params object[] keys)
    {
        Dic();
        // Requires at least one argument, since keys[0] is read before the length is checked; an
        // empty call throws IndexOutOfRangeException.
        StringBuilder key = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // Parts after the first are joined with ":" and no trailing colon, so Tem(1050)
                // becomes "1050" and matches, while any call with two or more parts cannot match
                // these colon-free keys.
                key.Append(":").Append(keys[i].ToString());
            }
        }
        // A missing key, including one outside "1001" to "1092", returns null, so callers have to
        // check before reading box.
        if (msData.TryGetValue(key.ToString(), out RandomLevelTemplate data))
        {
            return data;
        }
        return null;
    }
}
