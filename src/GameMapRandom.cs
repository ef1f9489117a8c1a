/*
 * Picks which block templates come next. The constructor resolves RandomLevelTemplate rows into
 * named lists of MapObjectTemplate and groups them by the score thresholds in RandomTemplate.
 * Reset chooses one list at random from the tier matching a score. Next hands out that list's
 * entries in order and calls Reset again when the list runs out. Reset must run before the first
 * Next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameMapRandom
{
    private List<MapPathInfo> mAllPath = new List<MapPathInfo>();

    private List<MapObjectTemplate> mCurrentRoads;

    private int mMapObjectIndex;

    public GameMapRandom()
    {
        Dictionary<string, List<MapObjectTemplate>> levels = new Dictionary<string, List<MapObjectTemplate>>();
        foreach (KeyValuePair<string, RandomLevelTemplate> levelPair in RandomLevelTemplate.Dic())
        {
            List<MapObjectTemplate> mapObjectTemplates = new List<MapObjectTemplate>();
            string[] boxKeys = levelPair.Value.box.Split(',');
            foreach (string boxKey in boxKeys)
            {
                MapObjectTemplate mapObjectTemplate = MapObjectTemplate.Tem(boxKey);
                if (mapObjectTemplate == null)
                {
                    UnityEngine.Debug.LogError(string.Format("RandomLevelTemplate模版表Key:{0} 中的路线使用的Key:{1} 在MapObjectTemplate 模版表中没找到!", levelPair.Key, boxKey));
                }
                // A key that is not found is logged but still added, so each list keeps one entry
                // per key.
                mapObjectTemplates.Add(mapObjectTemplate);
            }
            levels.Add(levelPair.Key, mapObjectTemplates);
        }
        foreach (KeyValuePair<string, RandomTemplate> randomPair in RandomTemplate.Dic())
        {
            MapPathInfo mapPathInfo = new MapPathInfo()
            {
                ScoreRegion = randomPair.Value.score
            };
            string[] levelKeys = randomPair.Value.levels.Split(',');
            foreach (string levelKey in levelKeys)
            {
                // Unknown level keys are logged and left out of the tier.
                if (levels.ContainsKey(levelKey))
                {
                    mapPathInfo.Paths.Add(levels[levelKey]);
                }
                else
                {
                    UnityEngine.Debug.LogError(string.Format("RandomTemplate模版表Key:{0} 使用的Key:{1} 在RandomLevelTemplate 模版表中没找到!", randomPair.Key, levelKey));
                }
            }
            this.mAllPath.Add(mapPathInfo);
        }
    }

    public MapObjectTemplate Next(int score)
    {
        if (this.mMapObjectIndex >= this.mCurrentRoads.Count)
        {
            this.Reset(score);
        }
        return this.mCurrentRoads[this.mMapObjectIndex++];
    }

    public void Reset(int score)
    {
        List<List<MapObjectTemplate>> paths = null;
        // Scans from the end and takes the first tier whose ScoreRegion is at most score; with
        // thresholds 0, 50, 100 in that order, a score of 70 skips 100 and picks 50.
        for (int i = this.mAllPath.Count - 1; i >= 0; i--)
        {
            if (score >= this.mAllPath[i].ScoreRegion)
            {
                paths = this.mAllPath[i].Paths;
                break;
            }
        }
        // Random.Range with ints excludes the max, so every path in the tier is equally likely.
        this.mCurrentRoads = paths[UnityEngine.Random.Range(0, paths.Count)];
        this.mMapObjectIndex = 0;
    }

    private class MapPathInfo
    {
        public int ScoreRegion;

        public List<List<MapObjectTemplate>> Paths = new List<List<MapObjectTemplate>>();
    }
}
