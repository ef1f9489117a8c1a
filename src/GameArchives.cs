/*
 * Keeps the player's progress counters and settings as static properties stored in PlayerPrefs
 * under "GA-" keys, and decides from them which character templates are unlocked. Init loads
 * everything once, repairs the saved selection and builds the list of templates to watch for
 * unlocks; BeginCalcUnlockCharactor and EndCalcUnlockCharactor rely on that list, so Init has to
 * run first. HighScore, JumpTimes, MaxCombo, TriggerTimes and HasNewUnlock change only in memory
 * until SaveArchives writes them. NeedTutorial, FailedTimes, the login count and the selected
 * player are written as soon as they change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;


public class GameArchives {
    public static int LoginTimes {
        get;
        private set; 
    }

    public static int MaxCombo {
        get;
        set;
    }

    public static int TriggerTimes {
        get;
        set;
    }

    public static int JumpTimes {
        get;
        set;
    }

    public static int HighScore {
        get;
        set;
    }

    public static bool HasNewUnlock {
        get;
        set;
    }

    /// <summary>
    /// The setter writes through to PlayerPrefs at once; on a first run Init reads it as true,
    /// because its default there is 1.
    /// </summary>
    public static bool NeedTutorial {
        get {
            return sNeedTutorial;
        }
        set {
            sNeedTutorial = value;
            PlayerPrefs.SetInt("GA-NeedTutorial", sNeedTutorial == true ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
        
    public static int FailedTimes {
        get {
            return sFailedTimes;
        }
        set {
            sFailedTimes = value;
            PlayerPrefs.SetInt("GA-FailedTimes", sFailedTimes);
            PlayerPrefs.Save();
        }
    }
    private static bool sNeedTutorial = false;
    private static int sFailedTimes = 0;

    public static PlayerTemplate SelectedPlayer {
        get;
        private set;
    }

    /// <summary>
    /// The isInit guard makes repeated calls do nothing, so counters already changed in memory are
    /// not overwritten with saved values.
    /// </summary>
    public static void Init() {
        if (!isInit) {
            isInit = true;
            HighScore = PlayerPrefs.GetInt("GA-HighScore");
            JumpTimes = PlayerPrefs.GetInt("GA-JumpTimes");
            MaxCombo = PlayerPrefs.GetInt("GA-MaxCombo");
            TriggerTimes = PlayerPrefs.GetInt("GA-TriggerTimes");
            LoginTimes = PlayerPrefs.GetInt("GA-LoginTimes");
            HasNewUnlock = PlayerPrefs.GetInt("GA-HasNewUnlock") == 1;
            sNeedTutorial = PlayerPrefs.GetInt("GA-NeedTutorial", 1) == 1;
            sFailedTimes = PlayerPrefs.GetInt("GA-FailedTimes");
            // This must follow the counter loads above, because the lock check it makes reads
            // those counters.
            CorrectSelectPlayer();

            playerLockedList = new List<PlayerTemplateLock>();
            foreach (PlayerTemplate template in PlayerTemplate.Lis()) {
                playerLockedList.Add(new PlayerTemplateLock(template));
            }
        }
    }

    /// <summary>
    /// LoginTimes, NeedTutorial and FailedTimes are not written here; their own code paths save
    /// them.
    /// </summary>
    public static void SaveArchives() {
        PlayerPrefs.SetInt("GA-HighScore", HighScore);
        PlayerPrefs.SetInt("GA-JumpTimes", JumpTimes);
        PlayerPrefs.SetInt("GA-MaxCombo", MaxCombo);
        PlayerPrefs.SetInt("GA-TriggerTimes", TriggerTimes);
        PlayerPrefs.SetInt("GA-HasNewUnlock", HasNewUnlock == true? 1:0);
        PlayerPrefs.Save();
    }

    public static void Login() {
        // Built from local time as year-month-day, so only the first call on a given calendar day
        // raises LoginTimes.
        string today = string.Format("{0}-{1}-{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
        if (today != PlayerPrefs.GetString("GA-LastLoginDate", string.Empty)) {
            ++LoginTimes;
            PlayerPrefs.SetInt("GA-LoginTimes", LoginTimes);
            PlayerPrefs.SetString("GA-LastLoginDate", today);
            PlayerPrefs.Save();
        }
    }

    public static void SelectPlayer(PlayerTemplate template) {
        SelectedPlayer = template;
        PlayerPrefs.SetString("GA-SelectedPlayer", SelectedPlayer.key);
        PlayerPrefs.Save();
    }

    public static void CorrectSelectPlayer() {
        // Falls back to the template with key "1001" when the saved key matches no template or
        // that template is still locked.
        PlayerTemplate tem = PlayerTemplate.Tem(PlayerPrefs.GetString("GA-SelectedPlayer", "1001"));
        if (tem == null || IsLocked(tem)) {
            SelectedPlayer = PlayerTemplate.Tem("1001");
        } else {
            SelectedPlayer = tem;
        }
    }

    public static bool IsLocked(string key) {
        return IsLocked(PlayerTemplate.Tem(key));
    }

    /// <summary>
    /// The UnlockType chooses which counter is compared with UnlockValue, e.g. type 3 with
    /// UnlockValue 500 and HighScore 480 stays locked. An unmatched type leaves result false, so
    /// such a template counts as unlocked.
    /// </summary>
    public static bool IsLocked(PlayerTemplate template) {
        bool result = false;
        switch (template.UnlockType) {
            case 1:
                result = JumpTimes < template.UnlockValue;
                break;
            case 2:
                result = TriggerTimes < template.UnlockValue;
                break;
            case 3:
                result = HighScore < template.UnlockValue;
                break;
            case 4:
                result = MaxCombo < template.UnlockValue;
                break;
            case 5:
                result = LoginTimes < template.UnlockValue;
                break;
        }
        return result;
    }

    public static int GetLockedValue(string key) {
        return GetLockedValue(PlayerTemplate.Tem(key));
    }

    /// <summary>
    /// Returns the counter that IsLocked compares for the same UnlockType, or 0 for an unmatched
    /// type; the info panel shows it as the progress numerator.
    /// </summary>
    public static int GetLockedValue(PlayerTemplate template) {
        int result = 0;
        switch (template.UnlockType) {
            case 1:
                result = JumpTimes;
                break;
            case 2:
                result = TriggerTimes;
                break;
            case 3:
                result = HighScore;
                break;
            case 4:
                result = MaxCombo;
                break;
            case 5:
                result = LoginTimes;
                break;
        }
        return result;
    }

    #region Unlock

    /// <summary>
    /// Pairs a template with the lock state recorded at the last BeginCalcUnlockCharactor call.
    /// </summary>
    private class PlayerTemplateLock {
        public PlayerTemplate Player;
        public bool Locked = true;

        public PlayerTemplateLock(PlayerTemplate player) {
            this.Player = player;
        }
    }

    private static List<PlayerTemplateLock> playerLockedList;
    private static bool isInit;

    /// <summary>
    /// Records each template's lock state before progress changes, so the matching End call can see
    /// what became unlocked since.
    /// </summary>
    public static void BeginCalcUnlockCharactor() {
        foreach (PlayerTemplateLock item in playerLockedList) {
            item.Locked = IsLocked(item.Player);
        }
    }

    /// <summary>
    /// Returns the first template, in list order, that was locked at the snapshot and is unlocked
    /// now, or null when none is. Only one is returned even if several unlocked, and the recorded
    /// flags stay as they are, so a second call with no new Begin returns the same template.
    /// HasNewUnlock is only saved by SaveArchives.
    /// </summary>
    public static PlayerTemplate EndCalcUnlockCharactor() {
        PlayerTemplate result = null;
        foreach (PlayerTemplateLock item in playerLockedList) {
            if (item.Locked && !IsLocked(item.Player)) {
                result = item.Player;
                HasNewUnlock = true;
                break;
            }
        }
        return result;
    }

    #endregion
}
