/*
 * Runs a round of the jumping game. SuperAwake builds the map, template picker, touch input and
 * UI, then either shows the home page with an automatic preview or starts play at once. Pressing
 * the screen makes the player charge a jump from mGameMap.Current toward mGameMap.Last, and
 * releasing makes it jump. The jump callback then scores the landing, spawns the next block, moves
 * the camera and handles death and revival. Touch input is off while a jump is in the air,
 * per-round figures go to mGameTrackInfo, and lasting records go through GameArchives.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GameScene : PBase
{
    /// <summary>
    /// When true, SuperAwake opens the home page and plays the preview loop; otherwise play starts
    /// directly.
    /// </summary>
    public static bool NeedHomePage = true;

    public static string LastSurpassNotice = string.Empty;

    public bool PerfectJump;

    /// <summary>
    /// Static, so the background colour position carries over when the scene is loaded again.
    /// </summary>
    private static int BackgroundColorIndex;

    private GameMap mGameMap;

    private GameMapRandom mMapRandom;

    private StartBoxTemplate mStartBoxes;

    private Player mPlayer;

    private ScoreBox mScoreBox;

    private ParticleSystem mWeatherParticle;

    private GameTrackInfo mGameTrackInfo;

    private bool mIsBest;

    private UGUIEvent mUGUIEvent;

    private Animator mPreViewFinger;

    private int mFingerTouchHash;

    /// <summary>
    /// Counts every block created since the scene loaded, start blocks included; ResetGame does not
    /// reset it.
    /// </summary>
    private int mBlockNumer;

    private UnlockNotifyPanel mUnlockNotify;

    private LightTip mLightTip;

    private RateTip mRateTip;

    private List<WinNpcNoticeTemplate> mSurpassNotices;

    private GameObject mTutorial;

    private Material mFloorMaterial;

    protected override void SuperAwake()
    {
        GameArchives.Init();
        base.SuperAwake();
        ((RectTransform)GameObject.Find("Canvas/TopAnchor").transform).anchoredPosition = Vector2.zero;
        this.mFloorMaterial = GameObject.Find("Floor").GetComponent<MeshRenderer>().material;
        this.SetBackgroundColor();
        this.mSurpassNotices = WinNpcNoticeTemplate.Lis();
        this.mUnlockNotify = UnlockNotifyPanel.Create();
        this.mLightTip = LightTip.Create();
        this.mRateTip = RateTip.Create();
        List<StartBoxTemplate> startBoxes = StartBoxTemplate.Lis();
        // One start box pair is chosen per scene load and reused by every ResetGame.
        this.mStartBoxes = startBoxes[UnityEngine.Random.Range(0, startBoxes.Count)];
        this.mMapRandom = new GameMapRandom();
        this.mGameMap = GameObject.Find("GameMap").GetComponent<GameMap>();
        this.mUGUIEvent = GameObject.Find("TouchEvent").AddComponent<UGUIEvent>();
        this.mUGUIEvent.onPointerDown += this.OnTouchScreenBegin;
        this.mUGUIEvent.onPointerUp += this.OnTouchScreenEnd;
        // Input stays off until OnStartGame, so presses on the home page do not reach the player.
        this.mUGUIEvent.gameObject.SetActive(false);
        this.mScoreBox = ScoreBox.Create();
        // Every change to an archived stat is bracketed by BeginCalcUnlockCharactor and
        // EndCalcUnlockCharactor, and the result of End is queued on the unlock panel.
        GameArchives.BeginCalcUnlockCharactor();
        GameArchives.Login();
        this.mUnlockNotify.AddText(GameArchives.EndCalcUnlockCharactor());
        if (GameScene.NeedHomePage)
        {
            GameHome.Create(this.OnStartGame);
            this.ResetGame(true);
            this.StartPreview();
        }
        else
        {
            this.OnStartGame();
        }
    }

    private void MoveFinger(bool isLeft, float duration = 0.15f)
    {
        // Converts 20% of the screen width from pixels to canvas units: a 1080-pixel screen with
        // scale factor 2 puts the finger at ±108.
        Vector3 localPosition = new Vector3(((isLeft ? -0.2f : 0.2f) * Screen.width) / GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor, 0f, 0f);
        // Stops any running move so a new one does not fight it; durations of 0.01 or less snap
        // instead of tweening.
        this.mPreViewFinger.transform.DOKill(false);
        if (duration > 0.01f)
        {
            this.mPreViewFinger.transform.DOLocalMove(localPosition, duration, false).SetEase(Ease.Linear);
        }
        else
        {
            this.mPreViewFinger.transform.localPosition = localPosition;
        }
    }

    private void StartPreview()
    {
        if (!this.mPreViewFinger)
        {
            this.mPreViewFinger = WJUtils.InstantiatePrefab("Entities/Items/Prefab/Finger", GameObject.Find("Canvas")).GetComponent<Animator>();
            this.mFingerTouchHash = Animator.StringToHash("Touched");
        }
        // Starts the preview loop. OnPreviewPreJump charges, OnPreviewJump jumps one second later,
        // and its callback schedules the next charge after 0.3 seconds. Both are scheduled by
        // name, so EndPreview must cancel both.
        base.Invoke("OnPreviewPreJump", 1f);
        this.MoveFinger(true, 0f);
    }

    private void EndPreview()
    {
        base.CancelInvoke("OnPreviewPreJump");
        base.CancelInvoke("OnPreviewJump");
    }

    private void OnPreviewPreJump()
    {
        this.mPlayer.JumpPrepare(this.mGameMap.Current, this.mGameMap.Last, false, 0.6f, 2f);
        base.Invoke("OnPreviewJump", 1f);
        this.mPreViewFinger.SetBool(this.mFingerTouchHash, true);
    }

    private void OnPreviewJump()
    {
        this.mPreViewFinger.SetBool(this.mFingerTouchHash, false);
        this.mPlayer.Jump(this.mGameMap.Current, this.mGameMap.Last, delegate (bool successful, bool jumpNextOne)
        {
            // Preview blocks use score 0 for placement and template choice, appear in a random
            // direction and make no entry sound.
            this.CreateNextMapObject(false, true, false, this.mMapRandom.Next(0), false);
            this.MoveCameraTo(this.mGameMap.Current.transform.position, this.mGameMap.Last.IsRight, 0.3f);
            this.MoveFinger(this.mGameMap.Last.IsRight, 0.15f);
            base.Invoke("OnPreviewPreJump", 0.3f);
        }, true);
    }

    private void ResetGame(bool birthEffect)
    {
        // Stops scheduled preview jumps first so they cannot act on the map and player being
        // replaced.
        this.EndPreview();
        // A new GameTrackInfo must exist before the blocks are created, because
        // CreateNextMapObject reads its Score.
        this.mGameTrackInfo = new GameTrackInfo();
        this.mMapRandom.Reset(0);
        this.mGameMap.Clear();
        // Two start blocks appear already settled, side by side along +X, which gives Current and
        // Last something to point to; the player then spawns at x = z = 0, matching the first
        // block's local position.
        this.CreateNextMapObject(true, false, false, MapObjectTemplate.Tem(this.mStartBoxes.MapObjectKey01), true);
        this.CreateNextMapObject(true, false, false, MapObjectTemplate.Tem(this.mStartBoxes.MapObjectKey02), true);
        this.MoveCameraTo(this.mGameMap.First.transform.position, true, 0f);
        this.mScoreBox.Score = 0;
        if (this.mPlayer != null)
        {
            // Destroyed at once rather than at frame end, before the replacement is created.
            UnityEngine.Object.DestroyImmediate(this.mPlayer.gameObject);
        }
        this.mPlayer = Player.Create(GameArchives.SelectedPlayer, new Vector3(0f, this.mGameMap.MapHeight, 0f), Quaternion.Euler(0f, 180f, 0f), this.mGameMap, birthEffect);
        this.mIsBest = false;
    }

    private GameMapObject CreateNextMapObject(bool stableImmediate, bool random, bool showBonuspoint, MapObjectTemplate mapObject, bool needEnterSound = true)
    {
        GameMapObject gameMapObject = this.mGameMap.CreateNext(this.mGameTrackInfo.Score, stableImmediate, random, showBonuspoint, mapObject, needEnterSound);
        // The weather effect is made once, from the first block whose template names one, and is
        // parented to that block. When that block is evicted and destroyed, the effect goes with
        // it and the field tests false again, so a later weather block creates a new one.
        if (!this.mWeatherParticle && gameMapObject.Template.WeatherParticle != string.Empty)
        {
            this.mWeatherParticle = WJUtils.InstantiatePrefab(gameMapObject.Template.WeatherParticle, gameMapObject.gameObject).GetComponent<ParticleSystem>();
            if (gameMapObject.Template.WeatherAudio != string.Empty && needEnterSound)
            {
                Common.PlaySoundEffect(gameMapObject.Template.WeatherAudio);
            }
        }
        // Every eighth block changes the floor colours, for example blocks 8, 16 and 24.
        if (++this.mBlockNumer % 8 == 0)
        {
            this.ChangeBackgroundColor();
        }
        return gameMapObject;
    }

    private void MoveCameraTo(Vector3 pos, bool left, float duration = 0.3f)
    {
        Camera main = Camera.main;
        // Kills any running camera tween first, since the math below starts from the current
        // position.
        main.transform.DOKill(false);
        Vector3 startPosition = main.transform.position;
        Vector3 forward = main.transform.localToWorldMatrix.MultiplyVector(new Vector3(0f, 0f, 1f));
        // dot is the cosine between straight down and the camera's forward axis; it turns heights
        // into distances along that axis.
        float dot = Vector3.Dot(Vector3.down, forward);
        pos.y = 0f;
        // Slides the camera along its view axis by its height over dot, so the axis meets the
        // ground plane (y = 0) at pos while the camera keeps its height.
        main.transform.position = pos - main.transform.position.y / dot * forward;
        // With the flag true the target is framed at 30% of the viewport width, otherwise at 70%,
        // both at GameFocusViewHeight.
        Vector3 focusPoint = main.ViewportToWorldPoint((left ? new Vector2(0.3f, this.mGameMap.GameFocusViewHeight) : new Vector2(0.7f, this.mGameMap.GameFocusViewHeight)));
        // Carries the viewport point along the view axis down to y = 0, then shifts the camera by
        // the difference so that ground point lands on pos.
        focusPoint += focusPoint.y / dot * forward;
        main.transform.position = main.transform.position + (pos - focusPoint);
        if (duration > 0.01f)
        {
            // For animated moves the final position is computed, the camera is restored, and then
            // it is tweened there linearly.
            Vector3 targetPosition = main.transform.position;
            main.transform.position = startPosition;
            main.transform.DOMove(targetPosition, duration, false).SetEase(Ease.Linear);
        }
    }

    private void SetBackgroundColor()
    {
        Color top;
        Color bottom;
        this.GetBackgroundColor(out top, out bottom);
        this.mFloorMaterial.SetColor("_ColorTop", top);
        this.mFloorMaterial.SetColor("_ColorBottom", bottom);
    }

    private void ChangeBackgroundColor()
    {
        GameScene.BackgroundColorIndex++;
        if (GameScene.BackgroundColorIndex >= BgColorTemplate.Lis().Count)
        {
            GameScene.BackgroundColorIndex = 0;
        }
        Color top;
        Color bottom;
        this.GetBackgroundColor(out top, out bottom);
        // Both tweens share the material as their id, so this kill stops a colour change still in
        // progress before the next one begins.
        DOTween.Kill(this.mFloorMaterial, false);
        DOTween.To(() => this.mFloorMaterial.GetColor("_ColorTop"), (Color color) => this.mFloorMaterial.SetColor("_ColorTop", color), top, 2f).SetEase(Ease.Linear).SetId(this.mFloorMaterial);
        DOTween.To(() => this.mFloorMaterial.GetColor("_ColorBottom"), (Color color) => this.mFloorMaterial.SetColor("_ColorBottom", color), bottom, 2f).SetEase(Ease.Linear).SetId(this.mFloorMaterial);
    }

    private void GetBackgroundColor(out Color top, out Color bottom)
    {
        BgColorTemplate item = BgColorTemplate.Lis()[GameScene.BackgroundColorIndex];
        top = new Color32((byte)item.R1, (byte)item.G1, (byte)item.B1, 255);
        bottom = new Color32((byte)item.R2, (byte)item.G2, (byte)item.B2, 255);
    }

    private void AddScore(Player player, int score, int multiple = 1)
    {
        // A multiplier of 1 shows the plain score text; otherwise the text shows both numbers and
        // the score is multiplied, so 6 with multiple 2 adds 12.
        if (multiple == 1)
        {
            player.ShowText(Common.GetString("@1015", score));
        }
        else
        {
            player.ShowText(Common.GetString("@1016", score, multiple));
            score *= multiple;
        }
        this.mScoreBox.Score += score;
        this.mGameTrackInfo.AddScore(score);
        // Beating the archived high score updates it on every further point. The sound, effect and
        // vibration fire only once per round, through mIsBest, and not during the tutorial.
        if (this.mGameTrackInfo.Score > GameArchives.HighScore)
        {
            GameArchives.BeginCalcUnlockCharactor();
            GameArchives.HighScore = this.mGameTrackInfo.Score;
            this.mUnlockNotify.AddText(GameArchives.EndCalcUnlockCharactor());
            this.ShowSurpassNotices(this.mGameTrackInfo.Score);
            if (!GameArchives.NeedTutorial && !this.mIsBest)
            {
                this.mIsBest = true;
                Common.PlaySoundEffect("SFX:score");
                UnityEngine.Object.Destroy(WJUtils.InstantiatePrefab(Common.GetString("@1034"), player.gameObject), 2f);
                Handheld.Vibrate();
            }
        }
    }

    private void ShowSurpassNotices(int score)
    {
        // Scans from the end for the first notice at or below the score; with notices at 10 and
        // 50, a score of 55 picks 50.
        for (int i = this.mSurpassNotices.Count - 1; i >= 0; i--)
        {
            if (score >= this.mSurpassNotices[i].Score)
            {
                // The last shown threshold is kept in PlayerPrefs, so the same notice is not
                // repeated on later points or later sessions until another notice has been shown.
                if (PlayerPrefs.GetInt("LastSurpassNoticeScore", -1) != this.mSurpassNotices[i].Score)
                {
                    GameScene.LastSurpassNotice = this.mSurpassNotices[i].Descrip;
                    this.mLightTip.AddText(GameScene.LastSurpassNotice);
                    PlayerPrefs.SetInt("LastSurpassNoticeScore", this.mSurpassNotices[i].Score);
                    PlayerPrefs.Save();
                }
                break;
            }
        }
    }

    private void ShowTutorial()
    {
        // During the tutorial the panel is created once and scaled in after 0.3 seconds, and the
        // finger plays its automatic touch; otherwise any finger left from the home preview is
        // removed.
        if (GameArchives.NeedTutorial)
        {
            if (!this.mTutorial)
            {
                this.mTutorial = Common.InstantiateDump("UI/Tutorial", GameObject.Find("Canvas"));
                this.mTutorial.transform.DOScale(1f, 0.3f).SetDelay(0.3f).SetEase(Ease.OutBack);
            }
            if (!this.mPreViewFinger)
            {
                this.mPreViewFinger = WJUtils.InstantiatePrefab("Entities/Items/Prefab/Finger", GameObject.Find("Canvas")).GetComponent<Animator>();
            }
            this.mPreViewFinger.Play("AutoTouch");
            this.MoveFinger(true, 0f);
            return;
        }
        if (this.mPreViewFinger)
        {
            UnityEngine.Object.Destroy(this.mPreViewFinger.gameObject);
            this.mPreViewFinger = null;
        }
    }

    private void HideTutorial(bool removeTutotial)
    {
        if (this.mTutorial)
        {
            UnityEngine.Object.Destroy(this.mTutorial);
            this.mTutorial = null;
            // The archive flag is cleared only when a panel existed and the caller asks for it.
            if (removeTutotial)
            {
                GameArchives.NeedTutorial = false;
            }
        }
        if (this.mPreViewFinger)
        {
            UnityEngine.Object.Destroy(this.mPreViewFinger.gameObject);
            this.mPreViewFinger = null;
        }
    }

    private void OnStartGame()
    {
        // Resets without the birth effect, then performs the opening jump itself from the first
        // start block to the second with no callback, since Current is index 0 while only two
        // blocks exist.
        this.ResetGame(false);
        RenveVanHelper.Track("levelStart");
        RenveVanHelper.Level++;
        this.mGameTrackInfo.StartRecordGameDuration();
        this.mPlayer.JumpPrepare(this.mGameMap.Current, this.mGameMap.Last, false, 0.6f, 2f);
        this.mPlayer.Jump(this.mGameMap.Current, this.mGameMap.Last, null, false);
        this.mUGUIEvent.gameObject.SetActive(true);
        Common.PlaySoundEffect("Common:jump01");
        this.ShowTutorial();
        GameScene.LastSurpassNotice = string.Empty;
    }

    private void OnTouchScreenBegin(PointerEventData sender)
    {
        // A press charges the jump between the same pair of blocks the release will use.
        this.mPlayer.JumpPrepare(this.mGameMap.Current, this.mGameMap.Last, true, 0.6f, 2f);
    }

    private void OnTouchScreenEnd(PointerEventData sender)
    {
        // Input is turned off for the flight; the callback turns it back on after a landing or
        // after a revive.
        this.mUGUIEvent.gameObject.SetActive(false);
        this.mPlayer.Jump(this.mGameMap.Current, this.mGameMap.Last, delegate (bool successful, bool jumpNextOne)
        {
            if (!successful)
            {
                Common.PlaySoundEffect("Common:fall02");
                // On a miss the timer stops and the tutorial panel closes without being marked
                // done. After the death animation, GameContinue takes over, and its callback
                // revives the player.
                this.mGameTrackInfo.EndRecordGameDuration();
                this.HideTutorial(false);
                this.mPlayer.Death(() => {
                    this.mScoreBox.gameObject.SetActive(false);
                    GameContinue.Create(this.mPlayer, this.mGameTrackInfo, () => {
                        UnityEngine.Object.Destroy(this.mPlayer.gameObject);
                        // The revived player stands on Current, the block jumped from, at
                        // MapHeight. It is turned to 90 degrees when the target lies along +X and
                        // to 0 otherwise.
                        Vector3 spawnPosition = this.mGameMap.Current.transform.localPosition;
                        spawnPosition.y = this.mGameMap.MapHeight;
                        this.mPlayer = Player.Create(GameArchives.SelectedPlayer, spawnPosition, Quaternion.Euler(0f, this.mGameMap.Last.IsRight ? 90f : 0f, 0f), this.mGameMap, true);
                        this.mScoreBox.gameObject.SetActive(true);
                        this.mUGUIEvent.gameObject.SetActive(true);
                        // Raising LifeTimes stops further points and time from counting toward the
                        // first-life totals.
                        this.mGameTrackInfo.LifeTimes++;
                        this.mGameTrackInfo.StartRecordGameDuration();
                    });
                });
                return;
            }
            Common.PlaySoundEffect("Common:fall01");
            this.mUGUIEvent.gameObject.SetActive(true);
            // The target's pending or shown bonus point is cleared whether or not it was reached.
            this.mGameMap.Last.RemoveBonuspoint();
            if (jumpNextOne)
            {
                this.mGameTrackInfo.JumpSuccessTimes++;
                GameArchives.BeginCalcUnlockCharactor();
                GameArchives.JumpTimes++;
                this.mUnlockNotify.AddText(GameArchives.EndCalcUnlockCharactor());
                Vector3 position = this.mGameMap.Last.transform.position;
                Vector3 playerPosition = this.mPlayer.transform.position;
                position.y = 0f;
                playerPosition.y = 0f;
                // A landing is perfect when the player's ground position, with heights ignored, is
                // within PrefectJumpRadius of the block centre (0.1 by default).
                if (Vector3.Distance(position, playerPosition) <= this.mGameMap.PrefectJumpRadius)
                {
                    this.mPlayer.Combo++;
                    // The MaxCombo setter keeps the larger value, so this records the round's best
                    // streak.
                    this.mGameTrackInfo.MaxCombo = this.mPlayer.Combo;
                    if (this.mPlayer.Combo > GameArchives.MaxCombo)
                    {
                        GameArchives.BeginCalcUnlockCharactor();
                        GameArchives.MaxCombo = this.mPlayer.Combo;
                        this.mUnlockNotify.AddText(GameArchives.EndCalcUnlockCharactor());
                    }
                    GameObject bonus = WJUtils.InstantiatePrefab((this.mGameMap.Last.Template.IsSpecial ? "Particles/Bonusbig/Bonusbig" : "Particles/Bonus/Bonus"), this.mGameMap.Last.gameObject);
                    bonus.transform.localPosition = new Vector3(0f, this.mGameMap.MapHeight, 0f);
                    UnityEngine.Object.Destroy(bonus, 2f);
                    if (!this.mGameMap.Last.Template.IsSpecial)
                    {
                        if (!GameArchives.NeedTutorial)
                        {
                            // Builds a key from the combo: combo 1 gives "@1017", combo 3 gives
                            // "@1019", and any combo of 8 or more gives "@1024".
                            this.mRateTip.Show(Common.GetString(string.Format("@10{0:00}", 16 + Mathf.Clamp(this.mPlayer.Combo, 1, 8))));
                        }
                        // Perfect landings score twice the streak, so combo 3 adds 6.
                        this.AddScore(this.mPlayer, this.mPlayer.Combo * 2, 1);
                        Common.PlaySoundEffect("SFX:bingo");
                    }
                    else
                    {
                        this.mGameTrackInfo.TriggerAnimationTimes++;
                        GameArchives.BeginCalcUnlockCharactor();
                        GameArchives.TriggerTimes++;
                        this.mUnlockNotify.AddText(GameArchives.EndCalcUnlockCharactor());
                        this.mGameMap.Last.StayIn();
                        // Special blocks play their own animation and multiply the streak score by
                        // the template's Multiple.
                        this.AddScore(this.mPlayer, this.mPlayer.Combo * 2, this.mGameMap.Last.Template.Multiple);
                        Common.PlaySoundEffect("SFX:bingo2");
                        if (!GameArchives.NeedTutorial)
                        {
                            this.mRateTip.Show(Common.GetString("@1025"));
                        }
                    }
                    // The indicator disappears at once after a perfect landing and fades after an
                    // ordinary one.
                    this.mGameMap.Last.RemoveIndicator(true);
                }
                else
                {
                    // An ordinary landing ends the streak and scores 1.
                    this.mPlayer.Combo = 0;
                    this.AddScore(this.mPlayer, 1, 1);
                    this.mGameMap.Last.RemoveIndicator(false);
                }
                // The next block goes in a random direction and shows a bonus point only while a
                // streak is running; after it is added, Current is the block just landed on.
                this.CreateNextMapObject(false, true, this.mPlayer.Combo > 0, this.mMapRandom.Next(this.mGameTrackInfo.Score), true);
                this.MoveCameraTo(this.mGameMap.Current.transform.position, this.mGameMap.Last.IsRight, 0.3f);
                // JumpSuccessTimes counts across revives, so the tutorial closes and is marked
                // done after the second successful jump of the round.
                if (this.mGameTrackInfo.JumpSuccessTimes >= 2)
                {
                    this.HideTutorial(true);
                }
                if (this.mPreViewFinger)
                {
                    this.MoveFinger(this.mGameMap.Last.IsRight, 0.15f);
                }
            }
            else
            {
                // A successful jump that did not reach the next block ends the streak without
                // scoring or adding a block.
                this.mPlayer.Combo = 0;
            }
        }, this.PerfectJump);
    }
}
