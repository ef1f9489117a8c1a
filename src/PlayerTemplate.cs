/*
 * Builds a fixed, language-dependent table of twelve playable characters, keyed "1001" to "1012",
 * and serves lookups from it. Dic fills the shared static dictionary on its first call, picking
 * the Chinese or English text from the Language setting, and returns the same instance after that.
 * Lis and Tem both call Dic first, so either can be called without any setup; Lis returns every
 * entry whose key starts with a colon-joined prefix, and Tem returns the one entry whose key
 * equals the colon-joined arguments, or null. Only the display text differs between the two
 * language branches; icons, prefab paths and unlock rules are the same.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORVILOR;

/// <summary>
/// One character row, plus static lookups over the table of all rows; the returned instances are
/// the shared ones held in msData, so changing a field on one changes it for every later caller.
/// </summary>
public class PlayerTemplate
{
    /// <summary>
    /// Equal to the dictionary key the row is stored under; every row here uses a four-digit string
    /// with no colon.
    /// </summary>
    public string key;
	/// <summary>
	/// An upper-case English word that is the same in both language branches; in the English branch
	/// it also equals Name.
	/// </summary>
	public string Icon;
	public string Name;
	/// <summary>
	/// Both prefab paths point under Entities/Character/Prefab; in every row PrefabPath01 is
	/// PrefabPath with "_1" appended, e.g. CH_06 and CH_06_1 for key "1002".
	/// </summary>
	public string PrefabPath;
	public string PrefabPath01;
	/// <summary>
	/// Localized flavour text; it is the only free-form field besides Name, UnlockHint and
	/// UnlockDiscription that differs between branches.
	/// </summary>
	public string Describtion;
	/// <summary>
	/// Empty for "1001" and a fixed per-language string for every other row.
	/// </summary>
	public string UnlockHint;
	/// <summary>
	/// Rich-text string whose &lt;color=grey&gt;N&lt;/color&gt; tag repeats UnlockValue, so the
	/// number has to be changed in both places to keep text and rule in step.
	/// </summary>
	public string UnlockDiscription;
	/// <summary>
	/// In the shown rows each type pairs with one kind of text: 3 is a score in one game, 1 is a
	/// total of blocks jumped, 2 is bonus stones collected, 4 is centre landings in a row, 5 is
	/// days logged in, and 0 appears only on "1001" with no text.
	/// </summary>
	public int UnlockType;
	/// <summary>
	/// The threshold for UnlockType, e.g. 200 points for "1003" or 3 days for "1011"; it is 0 only
	/// alongside type 0.
	/// </summary>
	public int UnlockValue;


    /// <summary>
    /// Shared by every caller for the life of the process; Dic returns this very object rather than
    /// a copy, so edits through that reference are seen by Lis and Tem.
    /// </summary>
    protected static Dictionary<string, PlayerTemplate> msData = new Dictionary<string, PlayerTemplate>();
    /// <summary>
    /// Guards the one-time fill in Dic; once true the table is never rebuilt, even if the Language
    /// setting changes later.
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// Returns a new list of all rows whose key matches the given parts as a prefix; with no
    /// arguments the prefix is empty and every row is returned.
    /// </summary>
    public static List<PlayerTemplate> Lis(params object[] keys)
    {
        // Ensures the table is filled before it is scanned, otherwise the first call would see an
        // empty dictionary.
        Dic();
        string key = string.Empty;
        // Each part gets a trailing colon, so Lis("1001") builds "1001:"; a null part throws from
        // ToString.
        foreach (object obj in keys)
        {
            key = key + obj.ToString() + ":";
        }
        List<PlayerTemplate> result = new List<PlayerTemplate>();
        foreach (KeyValuePair<string, PlayerTemplate> item in msData)
        {
            // Appending a colon to the stored key makes the prefix test stop at part boundaries:
            // "1001" becomes "1001:" and matches, while a key such as "10010" would become
            // "10010:" and not match "1001:".
            if ((item.Key.ToString() + ":").StartsWith(key))
            {
                result.Add(item.Value);
            }
        }
        return result;
    }
    /// <summary>
    /// Lazily fills the table on the first call and returns the shared dictionary on every call.
    /// </summary>
    public static Dictionary<string,PlayerTemplate> Dic()
    {
        if( !msIsInit )
        {
            // The flag is raised before any row is added, so a second call while or after the fill
            // fails returns whatever rows were already added.
            msIsInit = true;

			PlayerTemplate tmpTemplate;
			// The language is read once, on the first fill; lower-casing makes "Chinese" and
			// "CHINESE" both select the Chinese branch.
			string currentLanguage = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.Language.ToString().ToLower();

            // Any value other than "chinese", including an unrecognised one, falls through to the
            // English branch.
            if( currentLanguage == "chinese" )
            {
				// Row "1001" is the only one with empty unlock text and type 0.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1001";
				tmpTemplate.Icon = "MONKEY";
				tmpTemplate.Name = "猴子";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_01"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_01_1"; 
				tmpTemplate.Describtion = "小猴子跳一跳，跳到外婆桥。";
				tmpTemplate.UnlockHint = string.Empty; 
				tmpTemplate.UnlockDiscription = string.Empty; 
				tmpTemplate.UnlockType = 0; 
				tmpTemplate.UnlockValue = 0; 
				// Dictionary.Add throws ArgumentException on a repeated key, so a new row must use
				// a key not already present in the same branch.
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// Keys do not follow the prefab numbers: "1002" uses CH_06 while CH_02 belongs to
				// "1005".
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1002";
				tmpTemplate.Icon = "SNOWMAN";
				tmpTemplate.Name = "雪人";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_06"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_06_1"; 
				tmpTemplate.Describtion = "谁给雪人带的围巾啊。雪人又不怕冷！";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = " 单次游戏达到 <color=grey>20</color>分后解锁"; 
				tmpTemplate.UnlockType = 3; 
				tmpTemplate.UnlockValue = 20; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// Rows "1002" to "1004" use type 3 with rising single-game scores of 20, 200 and
				// 450.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1003";
				tmpTemplate.Icon = "ELK";
				tmpTemplate.Name = "麋鹿";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_07"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_07_1"; 
				tmpTemplate.Describtion = "如果不用拉笨重的雪橇和胖老头，麋鹿还可以跳得更高呢！";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = " 单次游戏达到 <color=grey>200</color>分后解锁"; 
				tmpTemplate.UnlockType = 3; 
				tmpTemplate.UnlockValue = 200; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1004";
				tmpTemplate.Icon = "WIZARD";
				tmpTemplate.Name = "巫师";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_08"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_08_1"; 
				tmpTemplate.Describtion = "巫师本可以骑着扫帚飞的，可惜他没拿到扫帚的驾照。";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = " 单次游戏达到 <color=grey>450</color>分后解锁"; 
				tmpTemplate.UnlockType = 3; 
				tmpTemplate.UnlockValue = 450; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// Rows "1005" to "1007" use type 1 with cumulative block totals of 500, 1500 and
				// 5000.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1005";
				tmpTemplate.Icon = "ZOMBIE";
				tmpTemplate.Name = "僵尸";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_02"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_02_1"; 
				tmpTemplate.Describtion = "僵尸爱吃脑子，可吃再多脑子也还是傻子。";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "总共跳过 <color=grey>500</color>个台子后解锁"; 
				tmpTemplate.UnlockType = 1; 
				tmpTemplate.UnlockValue = 500; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1006";
				tmpTemplate.Icon = "UNICORN";
				tmpTemplate.Name = "独角兽";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_03"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_03_1"; 
				tmpTemplate.Describtion = "独角兽踩着七色彩云，给人们带来好运。";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "总共跳过 <color=grey>1500</color>个台子后解锁"; 
				tmpTemplate.UnlockType = 1; 
				tmpTemplate.UnlockValue = 1500; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1007";
				tmpTemplate.Icon = "DRAGON";
				tmpTemplate.Name = "飞龙";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_04"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_04_1"; 
				tmpTemplate.Describtion = "据说火龙们最理想的工作是摆烧烤摊，龙息烤肉特别有销路。";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "总共跳过 <color=grey>5000</color>个台子后解锁"; 
				tmpTemplate.UnlockType = 1; 
				tmpTemplate.UnlockValue = 5000; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// The only type 2 row; its threshold is 15.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1008";
				tmpTemplate.Icon = "FISH";
				tmpTemplate.Name = "气泡鱼";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_05"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_05_1"; 
				tmpTemplate.Describtion = "吐气泡是气泡鱼，不吐气泡不是气泡鱼。";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "累计获得<color=grey>15</color>个奖励宝石后解锁"; 
				tmpTemplate.UnlockType = 2; 
				tmpTemplate.UnlockValue = 15; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// The only type 4 row; its threshold is 6 consecutive centre landings.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1009";
				tmpTemplate.Icon = "PENGUIN";
				tmpTemplate.Name = "企鹅";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_09"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_09_1"; 
				tmpTemplate.Describtion = "企鹅是游泳能手，跳房子可不是它的强项。";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "连续<color=grey>6</color>次跳到台子中央后解锁"; 
				tmpTemplate.UnlockType = 4; 
				tmpTemplate.UnlockValue = 6; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// Rows "1010" to "1012" use type 5 with thresholds of 2, 3 and 7 days.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1010";
				tmpTemplate.Icon = "FROG";
				tmpTemplate.Name = "青蛙";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_10"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_10_1"; 
				tmpTemplate.Describtion = "亲吻青蛙王子吧，你将成为公主！";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "连续<color=grey>2</color>天登陆后解锁"; 
				tmpTemplate.UnlockType = 5; 
				tmpTemplate.UnlockValue = 2; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1011";
				tmpTemplate.Icon = "VAMPIRE";
				tmpTemplate.Name = "吸血鬼";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_11"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_11_1"; 
				tmpTemplate.Describtion = "吸血鬼超爱吸过血的蚊子，对他们来说就像巧克力豆一样美味！";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "连续<color=grey>3</color>天登陆后解锁"; 
				tmpTemplate.UnlockType = 5; 
				tmpTemplate.UnlockValue = 3; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1012";
				tmpTemplate.Icon = "ALPACA";
				tmpTemplate.Name = "羊驼";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_12"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_12_1"; 
				tmpTemplate.Describtion = "羊驼可不是没有驼峰的骆驼！";
				tmpTemplate.UnlockHint = "解锁新角色!"; 
				tmpTemplate.UnlockDiscription = "连续<color=grey>7</color>天登陆后解锁"; 
				tmpTemplate.UnlockType = 5; 
				tmpTemplate.UnlockValue = 7; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
            }
            else
            {
				// The English branch repeats the same twelve keys, icons, prefab paths, unlock
				// types and values; only Name, Describtion, UnlockHint and UnlockDiscription
				// change.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1001";
				tmpTemplate.Icon = "MONKEY";
				tmpTemplate.Name = "MONKEY";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_01"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_01_1"; 
				tmpTemplate.Describtion = "MONKEY DONKEY, HAPPY JUMPING. JUMP JUMP!";
				tmpTemplate.UnlockHint = string.Empty; 
				tmpTemplate.UnlockDiscription = string.Empty; 
				tmpTemplate.UnlockType = 0; 
				tmpTemplate.UnlockValue = 0; 
				// As in the other branch, "1001" has no unlock hint or text and type 0.
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1002";
				tmpTemplate.Icon = "SNOWMAN";
				tmpTemplate.Name = "SNOWMAN";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_06"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_06_1"; 
				tmpTemplate.Describtion = "WHY PUT SCARF ON SNOWMAN？IT NEVER FEELS COLD！ ";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "WIN <color=grey>20</color> POINTS IN ONE GAME TO UNLOCK"; 
				tmpTemplate.UnlockType = 3; 
				tmpTemplate.UnlockValue = 20; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1003";
				tmpTemplate.Icon = "ELK";
				tmpTemplate.Name = "ELK";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_07"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_07_1"; 
				tmpTemplate.Describtion = "IF NOT FOR THE FAT ELDER AND HIS SLEIGH, ELK CAN JUMP TEN TIMES HIGHER.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "WIN <color=grey>200</color> POINTS IN ONE GAME TO UNLOCK"; 
				tmpTemplate.UnlockType = 3; 
				tmpTemplate.UnlockValue = 200; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1004";
				tmpTemplate.Icon = "WIZARD";
				tmpTemplate.Name = "WIZARD";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_08"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_08_1"; 
				tmpTemplate.Describtion = "WIZARD IS MAGICAL, BUT PLAYING HOPSCOTCH WITH ANIMAL IS NOT AT ALL!";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "WIN <color=grey>450</color> POINTS IN ONE GAME TO UNLOCK"; 
				tmpTemplate.UnlockType = 3; 
				tmpTemplate.UnlockValue = 450; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// The block-count rows start here in the English branch, mirroring "1005" to
				// "1007" above.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1005";
				tmpTemplate.Icon = "ZOMBIE";
				tmpTemplate.Name = "ZOMBIE";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_02"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_02_1"; 
				tmpTemplate.Describtion = "ZOMBIE LOVES BRAIN! BRAIN MAKES HIM GREEN.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "JUMP OVER <color=grey>500</color> BLOCKS TO UNLOCK"; 
				tmpTemplate.UnlockType = 1; 
				tmpTemplate.UnlockValue = 500; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1006";
				tmpTemplate.Icon = "UNICORN";
				tmpTemplate.Name = "UNICORN";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_03"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_03_1"; 
				tmpTemplate.Describtion = "UNICORN GOES WITH RAINBOW, POPCORN GOES WITH  COLA.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "JUMP OVER <color=grey>1500</color> BLOCKS TO UNLOCK"; 
				tmpTemplate.UnlockType = 1; 
				tmpTemplate.UnlockValue = 1500; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1007";
				tmpTemplate.Icon = "DRAGON";
				tmpTemplate.Name = "DRAGON";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_04"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_04_1"; 
				tmpTemplate.Describtion = "DRAGON FEELS ILL, WHO THE HELL PUT FIRE ON ITS TAIL.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "JUMP OVER <color=grey>5000</color> BLOCKS TO UNLOCK"; 
				tmpTemplate.UnlockType = 1; 
				tmpTemplate.UnlockValue = 5000; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// The bonus-stone row keeps type 2 and value 15, matching its Chinese counterpart.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1008";
				tmpTemplate.Icon = "FISH";
				tmpTemplate.Name = "FISH";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_05"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_05_1"; 
				tmpTemplate.Describtion = "JUMPING FISH JUMPS TO THE FINISH.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "Get <color=grey>15</color> BONUS STONE TO UNLOCK"; 
				tmpTemplate.UnlockType = 2; 
				tmpTemplate.UnlockValue = 15; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1009";
				tmpTemplate.Icon = "PENGUIN";
				tmpTemplate.Name = "PENGUIN";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_09"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_09_1"; 
				tmpTemplate.Describtion = "IF SWIMS INSTEAD OF JUMPING, PENGUIN CAN ALWAYS WIN.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "JUMPPING ON THE CENTER POINT OF <color=grey>6</color> BLOCKS IN SUCCESSION TO UNLOCK"; 
				tmpTemplate.UnlockType = 4; 
				tmpTemplate.UnlockValue = 6; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				// The three login rows keep thresholds 2, 3 and 7, which their text repeats inside
				// the grey colour tag.
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1010";
				tmpTemplate.Icon = "FROG";
				tmpTemplate.Name = "FROG";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_10"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_10_1"; 
				tmpTemplate.Describtion = "KISS A FROG PRINCE, AND YOU WILL BECOME A PRINCESS!";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "LOG IN FOR <color=grey>2</color> DAYS TO UNLOCK."; 
				tmpTemplate.UnlockType = 5; 
				tmpTemplate.UnlockValue = 2; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1011";
				tmpTemplate.Icon = "VAMPIRE";
				tmpTemplate.Name = "VAMPIRE";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_11"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_11_1"; 
				tmpTemplate.Describtion = "MOSQUITO TO VAMPIRE  IS WHAT CHOCOLATE BEAN TO HUMAN.";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "LOG IN FOR <color=grey>3</color> DAYS TO UNLOCK."; 
				tmpTemplate.UnlockType = 5; 
				tmpTemplate.UnlockValue = 3; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
				tmpTemplate = new PlayerTemplate();
				tmpTemplate.key = "1012";
				tmpTemplate.Icon = "ALPACA";
				tmpTemplate.Name = "ALPACA";
				tmpTemplate.PrefabPath = "Entities/Character/Prefab/CH_12"; 
				tmpTemplate.PrefabPath01 = "Entities/Character/Prefab/CH_12_1"; 
				tmpTemplate.Describtion = "GIVING TWO HUMPS TO AN ALPACA CAN NOT MAKE IT A CAMEL!";
				tmpTemplate.UnlockHint = "New Buddie!"; 
				tmpTemplate.UnlockDiscription = "LOG IN FOR <color=grey>7</color> DAYS TO UNLOCK."; 
				tmpTemplate.UnlockType = 5; 
				tmpTemplate.UnlockValue = 7; 
				msData.Add(tmpTemplate.key, tmpTemplate);
				
            }

        }
        // Always the same dictionary instance, filled or not.
        return msData;
    }
    /// <summary>
    /// Finds one row by joining the parts with colons and looking that string up exactly; returns
    /// null on a miss.
    /// </summary>
    public static PlayerTemplate Tem(params object[] keys)
    {
        Dic();
        // Calling with no arguments throws IndexOutOfRangeException here, and a null first
        // argument throws from ToString.
        StringBuilder key = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                // No trailing colon is added, so Tem("1001") looks up "1001", while Tem("10",
                // "01") looks up "10:01", which no row here has.
                key.Append(":").Append(keys[i].ToString());
            }
        }
        // An exact match is required, so "1001 " with a trailing space or "01001" returns null
        // rather than a near match.
        if (msData.TryGetValue(key.ToString(), out PlayerTemplate data))
        {
            return data;
        }
        return null;
    }
}
