/*
 * Shows one character template's name, description and unlock progress, and lets the player go
 * back, play as that character, or watch a reward video while it is locked. Create instantiates
 * the panel prefab under the scene's Canvas and attaches this component, and Awake finds the child
 * widgets by name and wires the buttons. Assigning Template calls Dirty, and OnDoRefresh fills the
 * widgets from it. The Play button and the video-close handler both end in OnPlay, which stores
 * the selection in GameArchives and reloads GameScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using WJFramework;



public class CharacterInfoPanel : DirtyObject{
    private PlayerTemplate mTemplate = null;

    private Text mUnlockProgress;
    private Text mName;
    private Text mDescription;
    private Image mLocked;

    private Button mRewardVideo;
    private Button mPlay;

    public static CharacterInfoPanel Create() {
        return Common.InstantiateDump("UI/CharacterInfoPanel", GameObject.Find("Canvas")).AddComponent<CharacterInfoPanel>();
    }

    public PlayerTemplate Template {
        set {
            // Dirty is called only when a different template is assigned, so setting the same one
            // again does nothing.
            if (mTemplate != value) {
                mTemplate = value;
                Dirty();
            }
        }
    }

    private void Awake() {
        mUnlockProgress = WJUtils.FindComponent<Text>(this.gameObject, "progress");
        mName = WJUtils.FindComponent<Text>(this.gameObject, "name");
        mDescription = WJUtils.FindComponent<Text>(this.gameObject, "description");
        mLocked = WJUtils.FindComponent<Image>(this.gameObject, "lock");
        mRewardVideo = WJUtils.FindComponent<Button>(this.gameObject, "video");
        mPlay = WJUtils.FindComponent<Button>(this.gameObject, "play");

        WJUtils.FindComponent<Button>(this.gameObject, "back").onClick.AddListener(OnClickGoback);
        mPlay.onClick.AddListener(OnPlay);
        mRewardVideo.onClick.AddListener(OnVideo);
    }

    protected override void OnDoRefresh() {
        if (mTemplate != null) {
            mName.text = mTemplate.Name;
            // All three controls are hidden first so that the branches below turn on exactly one
            // of them.
            mLocked.gameObject.SetActive(false);
            mRewardVideo.gameObject.SetActive(false);
            mPlay.gameObject.SetActive(false);
            if (GameArchives.IsLocked(mTemplate)) {
                // Shows the current counter for the template's unlock type against its target,
                // e.g. UnlockType 1 with JumpTimes 12 and UnlockValue 50 gives "12/50".
                mUnlockProgress.text = string.Format("{0}/{1}", GameArchives.GetLockedValue(mTemplate), mTemplate.UnlockValue);
                mDescription.text = mTemplate.UnlockDiscription;
                // A locked character offers the video button only when a reward video is ready;
                // otherwise the lock image stands in its place.
                if (WJUtils.IsGetFreeRewardVideoReady(false)) {
                    mRewardVideo.gameObject.SetActive(true);
                } else {
                    mLocked.gameObject.SetActive(true);
                }                
            } else {
                mUnlockProgress.text = string.Empty;
                mDescription.text = mTemplate.Describtion;
                mPlay.gameObject.SetActive(true);
            }
        }
    }

    

    #region 【按钮】
    void OnClickGoback() {
        // The static flag is set before the scene load so it is already in place when GameScene
        // starts again.
        GameScene.NeedHomePage = true;
        SceneManager.LoadScene("GameScene");
    }

    private void OnPlay() {
        GameScene.NeedHomePage = false;
        // SelectPlayer also writes the choice to PlayerPrefs, so it survives the scene reload.
        GameArchives.SelectPlayer(mTemplate);
        SceneManager.LoadScene("GameScene");
    }

    private void OnVideo() {
        // The handler is attached only for this one video; it detaches itself on close and in
        // OnDestroy.
        WJUtils.OnGetFreeRewardVideoClose += OnGetFreeRewardVideoClose;
        WJUtils.PlayGetFreeRewardVideo("anythings", true);
        RenveVanHelper.TrackADS(RenveVanHelper.ADS_EVENT.Show, 5, RenveVanHelper.ADS_FAILED.None);
    }

    #endregion
    #region 【广告】
    void OnGetFreeRewardVideoClose(string getFreeLockKey, int rewarded) {
        // After detaching, closing the video goes on exactly as if Play had been pressed for the
        // shown template.
        WJUtils.OnGetFreeRewardVideoClose -= OnGetFreeRewardVideoClose;
        OnPlay();
    }
    #endregion

    void OnDestroy() {
        WJUtils.OnGetFreeRewardVideoClose -= OnGetFreeRewardVideoClose;
    }
}
