/*
 * Keeps a map from bundle path to its hash and byte size, and converts it to and from a JSON array
 * of objects with path, size and hash fields; ToJson builds the text by hand and FromJson parses
 * it with LitJson.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetsBundleManifest 
{
	public class BundleInfo
	{
		public string hash;
		public long size;
		public BundleInfo(string _hash,long _size)
		{
			hash = _hash;
			size = _size;
		}
	}
	public Dictionary<string, BundleInfo> ResHashValues = new Dictionary<string, BundleInfo>();

	public string ToJson()
	{
		string jsonText = "[";
		if (ResHashValues.Count > 0) {
			foreach (KeyValuePair<string,BundleInfo> pair in ResHashValues) {
				jsonText = jsonText + "{\"path\":\"" + pair.Key + "\",";
				// Size is written as a quoted string; FromJson reads it back with long.Parse.
				jsonText = jsonText + "\"size\":\"" + pair.Value.size + "\",";
				jsonText = jsonText + "\"hash\":\"" + pair.Value.hash + "\"},";
			}
			// Drops the comma after the last object, so one entry a with size 5 and hash h gives
			// [{"path":"a","size":"5","hash":"h"}]; an empty map skips this step and gives [].
			jsonText = jsonText.Remove (jsonText.Length-1);
		}
		jsonText = jsonText + "]";
			return jsonText;
	}

	public void FromJson(string json)
	{
		// Loading replaces the map rather than merging into it, and a path listed twice makes
		// Dictionary.Add throw.
		ResHashValues.Clear ();
		LitJson.JsonData result = LitJson.JsonMapper.ToObject (json);
		for (int i = 0; i < result.Count; i++) {
			ResHashValues.Add (result [i] ["path"].ToString (), new BundleInfo (result [i] ["hash"].ToString (), long.Parse (result [i] ["size"].ToString ())));
		}
	}

}
