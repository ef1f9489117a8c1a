/*
 * Keeps the row of blocks the player jumps across. CreateNext instantiates a block, appends it to
 * mMapObjects and places it beside the previous block. Once the list reaches
 * MaxGameMapObjectCache, the oldest block is dropped first. First, Current and Last read that list
 * by position: Current is the second-to-last entry and Last is the newest, so callers need at
 * least two blocks before using Current. Clear destroys every block and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameMap : MonoBehaviour
{
    /// <summary>
    /// Upper bound on live blocks; at this count the oldest is destroyed before a new one is added.
    /// </summary>
    public int MaxGameMapObjectCache = 8;

    public float MaxExtendsDistance = 8f;

    public float MinExtendsDistance = 1f;

    public float ScoreExtendsDistance = 10f;

    public int ExtendMaxScore = 1;

    public float MapHeight = 0.8f;

    public float JumpForce = 5f;

    public float PrefectJumpRadius = 0.1f;

    public float GameFocusViewHeight = 0.4f;

    private List<GameMapObject> mMapObjects = new List<GameMapObject>();

    public List<GameMapObject> MapObjects
    {
        get
        {
            return this.mMapObjects;
        }
    }

    public GameMapObject First
    {
        get
        {
            return this.mMapObjects[0];
        }
    }

    public GameMapObject Current
    {
        get
        {
            return this.mMapObjects[this.mMapObjects.Count - 2];
        }
    }

    public GameMapObject Last
    {
        get
        {
            return this.mMapObjects[this.mMapObjects.Count - 1];
        }
    }

    public void Clear()
    {
        foreach (GameMapObject mapObject in this.mMapObjects)
        {
            UnityEngine.Object.Destroy(mapObject.gameObject);
        }
        this.mMapObjects.Clear();
    }

    public GameMapObject CreateNext(int score, bool stableImmediate, bool random, bool showBonuspoint, MapObjectTemplate mapObject, bool needEnterSound)
    {
        if (this.mMapObjects.Count >= this.MaxGameMapObjectCache)
        {
            UnityEngine.Object.Destroy(this.mMapObjects[0].gameObject);
            this.mMapObjects.RemoveAt(0);
        }
        GameMapObject gameMapObject = GameMapObject.Create(mapObject, base.gameObject);
        this.mMapObjects.Add(gameMapObject);
        Vector3 position = Vector3.zero;
        if (this.mMapObjects.Count > 1)
        {
            GameMapObject previous = this.mMapObjects[this.mMapObjects.Count - 2];
            // The gap's upper bound grows with score. With the defaults (1, 8, 10, ExtendMaxScore
            // 1), score 0 gives a gap between 1 and 8, and any score of 1 or more gives one
            // between 1 and 18.
            float distance = UnityEngine.Random.Range(this.MinExtendsDistance, this.MaxExtendsDistance + Mathf.Lerp(0f, this.ScoreExtendsDistance, Mathf.Clamp01((float)score / this.ExtendMaxScore)));
            if (!random || UnityEngine.Random.Range(0, 2) == 0)
            {
                // Offsets by half of each block's width plus the gap, so the facing edges sit
                // exactly the gap apart. Non-random placement always goes along +X with a fixed
                // gap of 1.3; for example, widths 1 and 1 give an offset of 2.3.
                position = previous.transform.localPosition + new Vector3((previous.Size.x + gameMapObject.Size.x) * 0.5f + (random ? distance : 1.3f), 0f, 0f);
                gameMapObject.IsRight = true;
            }
            else
            {
                position = previous.transform.localPosition + new Vector3(0f, 0f, (previous.Size.z + gameMapObject.Size.z) * 0.5f + distance);
                gameMapObject.IsRight = false;
            }
        }
        gameMapObject.Enter(position, stableImmediate, showBonuspoint, needEnterSound);
        return gameMapObject;
    }
}
