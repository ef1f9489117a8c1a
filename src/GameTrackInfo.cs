/*
 * Collects one round's statistics; score and time earned while LifeTimes is still 0 also count
 * toward the first-life totals.
 */
using UnityEngine;

public class GameTrackInfo
{
    public int JumpSuccessTimes;

    public int LifeTimes;

    public int FirstLifeScore;

    public float FirstLifeGameDuration;

    public int Score;

    public float GameDuration;

    private int mMaxCombo;

    public int TriggerAnimationTimes;

    private float mLastRecordTime;

    public int MaxCombo
    {
        get
        {
            return this.mMaxCombo;
        }
        set
        {
            // Only ever rises: setting 3 then 1 leaves 3.
            this.mMaxCombo = Mathf.Max(value, this.mMaxCombo);
        }
    }

    public void StartRecordGameDuration()
    {
        this.mLastRecordTime = Time.time;
    }

    public void EndRecordGameDuration()
    {
        // Time.time is scaled game time, so each Start/End pair adds the scaled seconds between
        // them.
        float elapsed = Time.time - this.mLastRecordTime;
        if (this.LifeTimes == 0)
        {
            this.FirstLifeGameDuration += elapsed;
        }
        this.GameDuration += elapsed;
    }

    public void AddScore(int score)
    {
        if (this.LifeTimes == 0)
        {
            this.FirstLifeScore += score;
        }
        this.Score += score;
    }
}
