public partial class MapObjectTemplate
{
	/// <summary>
	/// Returns every template whose key begins with the given colon-separated segments. The result
	/// is a new list, but it holds the same template objects stored in the table, so changing a
	/// returned template changes the shared entry. With no arguments the prefix is empty and all 30
	/// templates are returned. When nothing matches, the list is empty rather than null.
	/// </summary>
	public static System.Collections.Generic.List<MapObjectTemplate> Lis(params object[] keys){
		// Fills msData on first use, so a call to Lis before any call to Dic or Tem still sees
		// every row.
		Dic();
		// Each key is turned into text and followed by a colon, so keys ("1001") give the prefix
		// "1001:" and keys ("a", "b") give "a:b:". A null key would throw when ToString is called
		// on it.
		string prefix = string.Empty;
		foreach(var key in keys){
			prefix += key.ToString() + ":";
		}
		System.Collections.Generic.List<MapObjectTemplate> lis = new System.Collections.Generic.List<MapObjectTemplate>();
		foreach(var kv in msData){
			// A colon is appended to the stored key before comparing, so matching succeeds only on
			// whole segments. Prefix "1001:" matches key "1001", while prefix "10:" does not match
			// "1001", because "1001:" continues with "0" where the prefix has a colon. Without the
			// appended colon, an exact key such as "1001" could never match its own prefix
			// "1001:".
			if((kv.Key.ToString() + ":").StartsWith(prefix)){
				lis.Add(kv.Value);
			}
		}
		return lis;
	}
	/// <summary>
	/// Builds the template table on the first call and returns it; every later call returns the
	/// same dictionary unchanged. The returned object is msData itself rather than a copy, so
	/// entries added or removed through it are seen by Lis and Tem too.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, MapObjectTemplate> Dic(){
		if(!msIsInit){
			// The flag is set before any row is added, so the fill runs at most once and later
			// calls go straight to the return.
			msIsInit = true;
			MapObjectTemplate data = null;
			// Each row starts from a fresh instance, so reusing the data variable never makes two
			// keys share one object. Every row sets all eight fields explicitly, using
			// string.Empty rather than null for unused text.
			data = new MapObjectTemplate();
			data.key = "1001"; // 1001
			data.PrefabPath = "Entities/Items/Prefab/Box_01"; //Entities/Items/Prefab/Box_01
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			// Dictionary.Add throws ArgumentException on a repeated key, so a new row must use a
			// key not already present among 1001 to 1030. The key field and the dictionary key are
			// the same string.
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1002"; // 1002
			data.PrefabPath = "Entities/Items/Prefab/Box_02"; //Entities/Items/Prefab/Box_02
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1003"; // 1003
			data.PrefabPath = "Entities/Items/Prefab/Box_03"; //Entities/Items/Prefab/Box_03
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1004"; // 1004
			data.PrefabPath = "Entities/Items/Prefab/Box_04"; //Entities/Items/Prefab/Box_04
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1005"; // 1005
			data.PrefabPath = "Entities/Items/Prefab/Box_05"; //Entities/Items/Prefab/Box_05
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1006"; // 1006
			data.PrefabPath = "Entities/Items/Prefab/Box_06"; //Entities/Items/Prefab/Box_06
			data.AnimationAudio = string.Empty;
			// Rows 1006, 1007, 1012, 1017, 1020, 1021 and 1022 are the only special ones. Each has
			// a non-empty SpecialState, IsSpecial true and Multiple 2 or 3, while every other row
			// has an empty SpecialState, IsSpecial false and Multiple 0. Row 1006 is the only
			// special row without AnimationAudio.
			data.SpecialState = "Box06"; // Box06
			data.IsSpecial = true; // 1
			data.Multiple = 2; // 2
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1007"; // 1007
			data.PrefabPath = "Entities/Items/Prefab/Box_07"; //Entities/Items/Prefab/Box_07
			data.AnimationAudio = "Common:bonus5"; // Common:bonus5
			data.SpecialState = "Box07"; // Box07
			data.IsSpecial = true; // 1
			data.Multiple = 2; // 2
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1008"; // 1008
			data.PrefabPath = "Entities/Items/Prefab/Box_08"; //Entities/Items/Prefab/Box_08
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1009"; // 1009
			data.PrefabPath = "Entities/Items/Prefab/Box_09"; //Entities/Items/Prefab/Box_09
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			// Rows 1009 and 1010 are the only ones with weather data, each pairing a particle path
			// with an audio name; all other rows leave both empty.
			data.WeatherParticle = "Particles/Rains/Rains"; // Particles/Rains/Rains
			data.WeatherAudio = "Map:rains"; // Map:rains
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1010"; // 1010
			data.PrefabPath = "Entities/Items/Prefab/Box_10"; //Entities/Items/Prefab/Box_10
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = "Particles/Snow/Snow"; // Particles/Snow/Snow
			data.WeatherAudio = "Map:snow"; // Map:snow
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1011"; // 1011
			data.PrefabPath = "Entities/Items/Prefab/Box_11"; //Entities/Items/Prefab/Box_11
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1012"; // 1012
			data.PrefabPath = "Entities/Items/Prefab/Box_12"; //Entities/Items/Prefab/Box_12
			data.AnimationAudio = "Common:bonus2"; // Common:bonus2
			data.SpecialState = "Box12"; // Box12
			data.IsSpecial = true; // 1
			data.Multiple = 3; // 3
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1013"; // 1013
			data.PrefabPath = "Entities/Items/Prefab/Box_13"; //Entities/Items/Prefab/Box_13
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1014"; // 1014
			data.PrefabPath = "Entities/Items/Prefab/Box_14"; //Entities/Items/Prefab/Box_14
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1015"; // 1015
			data.PrefabPath = "Entities/Items/Prefab/Box_15"; //Entities/Items/Prefab/Box_15
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1016"; // 1016
			// PrefabPath need not be unique or follow the key number: key 1016 uses Box_18 like
			// key 1018, and key 1027 uses Box_26 like key 1026.
			data.PrefabPath = "Entities/Items/Prefab/Box_18"; //Entities/Items/Prefab/Box_18
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1017"; // 1017
			data.PrefabPath = "Entities/Items/Prefab/Box_17"; //Entities/Items/Prefab/Box_17
			data.AnimationAudio = "Common:bonus1"; // Common:bonus1
			data.SpecialState = "Box17"; // Box17
			data.IsSpecial = true; // 1
			data.Multiple = 2; // 2
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1018"; // 1018
			data.PrefabPath = "Entities/Items/Prefab/Box_18"; //Entities/Items/Prefab/Box_18
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1019"; // 1019
			data.PrefabPath = "Entities/Items/Prefab/Box_19"; //Entities/Items/Prefab/Box_19
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1020"; // 1020
			data.PrefabPath = "Entities/Items/Prefab/Box_20"; //Entities/Items/Prefab/Box_20
			data.AnimationAudio = "Common:bonus7"; // Common:bonus7
			data.SpecialState = "Box20"; // Box20
			data.IsSpecial = true; // 1
			data.Multiple = 3; // 3
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1021"; // 1021
			data.PrefabPath = "Entities/Items/Prefab/Box_21"; //Entities/Items/Prefab/Box_21
			data.AnimationAudio = "Common:bonus4"; // Common:bonus4
			data.SpecialState = "Box21"; // Box21
			data.IsSpecial = true; // 1
			data.Multiple = 2; // 2
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1022"; // 1022
			data.PrefabPath = "Entities/Items/Prefab/Box_22"; //Entities/Items/Prefab/Box_22
			data.AnimationAudio = "Common:bonus6"; // Common:bonus6
			data.SpecialState = "Box22"; // Box22
			data.IsSpecial = true; // 1
			data.Multiple = 3; // 3
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1023"; // 1023
			data.PrefabPath = "Entities/Items/Prefab/Box_23"; //Entities/Items/Prefab/Box_23
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1024"; // 1024
			data.PrefabPath = "Entities/Items/Prefab/Box_24"; //Entities/Items/Prefab/Box_24
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1025"; // 1025
			data.PrefabPath = "Entities/Items/Prefab/Box_25"; //Entities/Items/Prefab/Box_25
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1026"; // 1026
			data.PrefabPath = "Entities/Items/Prefab/Box_26"; //Entities/Items/Prefab/Box_26
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1027"; // 1027
			data.PrefabPath = "Entities/Items/Prefab/Box_26"; //Entities/Items/Prefab/Box_26
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1028"; // 1028
			data.PrefabPath = "Entities/Items/Prefab/Box_28"; //Entities/Items/Prefab/Box_28
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1029"; // 1029
			data.PrefabPath = "Entities/Items/Prefab/Box_29"; //Entities/Items/Prefab/Box_29
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
			data = new MapObjectTemplate();
			data.key = "1030"; // 1030
			data.PrefabPath = "Entities/Items/Prefab/Box_30"; //Entities/Items/Prefab/Box_30
			data.AnimationAudio = string.Empty;
			data.SpecialState = string.Empty;
			data.IsSpecial = false; // 0
			data.Multiple = 0; // 0
			data.WeatherParticle = string.Empty;
			data.WeatherAudio = string.Empty;
			msData.Add(data.key, data);
		}
		return msData;
	}
    /// <summary>
    /// Looks up a single template by joining the keys with colons, without a trailing colon, and
    /// returns null instead of throwing when no entry has that exact key. At least one key is
    /// required, because keys[0] is read unconditionally and an empty argument list throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static MapObjectTemplate Tem(params object[] keys)
    {
		// Ensures the table is filled before the lookup, as in Lis.
		Dic();
		// For example, Tem(1001) builds "1001" and finds that row, while Tem("10", "01") builds
		// "10:01", which matches nothing in the current table, so null is returned.
		System.Text.StringBuilder sb = new System.Text.StringBuilder(keys[0].ToString());
		if(keys.Length > 1){
			for (int i = 1; i < keys.Length; i++)
			{
				sb.Append(":").Append(keys[i].ToString());
			}
		}
        MapObjectTemplate t;
        if (msData.TryGetValue(sb.ToString(), out t))
        {
            return t;
        }
        return null;
    }
	/// <summary>
	/// Shared by all callers for the life of the process and filled only by Dic. Keys are plain
	/// strings, and Tem and Lis build them from their arguments with ToString and colons, so a
	/// lookup by the int 1001 and one by the string "1001" reach the same entry.
	/// </summary>
	protected static System.Collections.Generic.Dictionary<string, MapObjectTemplate> msData = new System.Collections.Generic.Dictionary<string, MapObjectTemplate>();
	/// <summary>
	/// Once true, Dic skips the fill, so clearing msData afterwards does not make Dic rebuild the
	/// rows unless this flag is also reset to false.
	/// </summary>
	protected static bool msIsInit = false;
}
