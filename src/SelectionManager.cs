/*
 * Loads branching choices from the SelectionData text asset into a singleton, built on first use
 * and keyed by string ID. Each Selection offers up to four option slots, A to D, each with
 * Chinese, English and Japanese text, a follow-on talk ID and an optional gating checkpoint.
 * Construction runs Initial on every entry to fill missing translations, resolve checkpoints and
 * the showing character, and restore saved picks from SQLManager. SelectionTextList yields the
 * visible option texts for the system language. The clicked text is passed back to
 * AfterSelectionAndGetTalk, which records the pick and returns the next Talk, and IsSelected reads
 * past picks by the same text.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Newtonsoft.Json;

public class SelectionManager
{
    /// <summary>
    /// Null until the first Instance read, and still null if construction throws, so the next read
    /// tries the whole load again.
    /// </summary>
    private static SelectionManager instance;
    /// <summary>
    /// Maps Selection.ID to its entry; only the constructor adds to it.
    /// </summary>
    private Dictionary<string, Selection> selectionDic;

    private SelectionManager()
    {
        selectionDic = new Dictionary<string, Selection>();
        // Loads Data/SelectionData from a Resources folder and parses it as a JSON array;
        // Newtonsoft fills the private fields marked JsonProperty directly, which is why Selection
        // exposes no public setters.
        string txt = Resources.Load<TextAsset>("Data/SelectionData").text;
        List<Selection> datalist = JsonConvert.DeserializeObject<List<Selection>>(txt);
        foreach (var item in datalist)
        {
            // Entries with an empty ID are dropped. A repeated ID makes Dictionary.Add throw,
            // which escapes the constructor, so Instance assigns nothing and the error reaches
            // whoever first asked for the manager.
            if (item.ID != string.Empty)
            {
                selectionDic.Add(item.ID, item);
            }
        }
        // Each Initial calls CheckpointManager, CharacterManager and SQLManager, so the first
        // SelectionManager access brings those into use too.
        foreach (var item in selectionDic)
        {
            item.Value.Initial();
        }
    }

    public static SelectionManager Instance
    {
        get
        {
            // The first read pays the load cost and surfaces any data error; later reads return
            // the same object.
            if (instance == null)
            {
                instance = new SelectionManager();
            }
            return instance;
        }
    }
    //返回选择数据
    public Selection GetSelection(string id)
    {
        // Unknown IDs give null; Talk.Initial logs such a miss instead of failing.
        if (selectionDic.ContainsKey(id))
        {
            return selectionDic[id];
        }
        return null;
    }

    /// <summary>
    /// One choice point with four independent option slots, A to D, each with its own texts,
    /// follow-on talk and gate. A slot with empty text for the current language is never offered,
    /// so a selection can present anywhere from one to four options.
    /// </summary>
    public class Selection
    {
        /// <summary>
        /// After Initial an empty English text falls back to Chinese, and an empty Japanese text
        /// falls back to the possibly filled English.
        /// </summary>
        [JsonProperty]
        private string AText_CN;
        [JsonProperty]
        private string AText_EN;
        [JsonProperty]
        private string AText_JP;
        [JsonProperty]
        private string selectATalkID;
        /// <summary>
        /// A non-empty checkpoint ID is converted with Convert.ToInt32 in Initial, so it must hold
        /// an integer.
        /// </summary>
        [JsonProperty]
        private string selectACheckpointID;

        [JsonProperty]
        private string BText_CN;
        [JsonProperty]
        private string BText_EN;
        [JsonProperty]
        private string BText_JP;
        [JsonProperty]
        private string selectBTalkID;
        [JsonProperty]
        private string selectBCheckpointID;

        [JsonProperty]
        private string CText_CN;
        [JsonProperty]
        private string CText_EN;
        [JsonProperty]
        private string CText_JP;
        [JsonProperty]
        private string selectCTalkID;
        [JsonProperty]
        private string selectCCheckpointID;

        [JsonProperty]
        private string DText_CN;
        [JsonProperty]
        private string DText_EN;
        [JsonProperty]
        private string DText_JP;
        [JsonProperty]
        private string selectDTalkID;
        [JsonProperty]
        private string selectDCheckpointID;

        [JsonProperty]
        private string showingCharacterID;

        /// <summary>
        /// Set by JSON through the private setter; it also prefixes every save key of this
        /// selection, e.g. ID "S3" gives "S3SelectionAViewed".
        /// </summary>
        [JsonProperty]
        public string ID
        {
            private set;
            get;
        }

        /// <summary>
        /// Resolved on every read rather than in Initial. SelectionManager can be built from inside
        /// TalkManager's constructor through Talk.Initial, while TalkManager's instance is still
        /// null, so an eager lookup there would begin a second TalkManager load.
        /// </summary>
        private TalkManager.Talk selectATalk
        {
            get
            {
                // Each read goes through GetTalk, which picks among same-ID variants by
                // checkpoint, so the Talk returned reflects progress at the moment the choice is
                // made; an empty ID or a miss gives null.
                if (selectATalkID != string.Empty && TalkManager.Instance.GetTalk(selectATalkID) != null)
                {
                    return TalkManager.Instance.GetTalk(selectATalkID);
                }
                return null;
            }
        }
        private TalkManager.Talk selectBTalk
        {
            get
            {
                if (selectBTalkID != string.Empty && TalkManager.Instance.GetTalk(selectBTalkID) != null)
                {
                    return TalkManager.Instance.GetTalk(selectBTalkID);
                }
                return null;
            }
        }
        private TalkManager.Talk selectCTalk
        {
            get
            {
                if (selectCTalkID != string.Empty && TalkManager.Instance.GetTalk(selectCTalkID) != null)
                {
                    return TalkManager.Instance.GetTalk(selectCTalkID);
                }
                return null;
            }
        }
        private TalkManager.Talk selectDTalk
        {
            get
            {
                if (selectDTalkID != string.Empty && TalkManager.Instance.GetTalk(selectDTalkID) != null)
                {
                    return TalkManager.Instance.GetTalk(selectDTalkID);
                }
                return null;
            }
        }

        /// <summary>
        /// Null when the slot has no checkpoint ID or the ID was not found, which leaves that
        /// option always visible.
        /// </summary>
        private CheckpointManager.Checkpoint selectACheckpoint;
        private CheckpointManager.Checkpoint selectBCheckpoint;
        private CheckpointManager.Checkpoint selectCCheckpoint;
        private CheckpointManager.Checkpoint selectDCheckpoint;

        /// <summary>
        /// Whether each option was ever picked. Restored from SQLManager in Initial and set by
        /// AfterSelectionAndGetTalk, so picks persist across sessions.
        /// </summary>
        private bool ASelected;
        private bool BSelected;
        private bool CSelected;
        private bool DSelected;

        //返回选择的语言版本
        public List<string> SelectionTextList
        {
            // Builds a new list on each read in fixed order A, B, C, D. An option is kept only
            // when its text for the system language is non-empty and its checkpoint is null or
            // IsAllClear. Example: A and C have text and C's checkpoint is not all clear, so the
            // list holds only A's text. List positions do not map back to slots, so callers pass
            // the chosen text itself back.
            get
            {
                List<string> textList = new List<string>();
                switch (Application.systemLanguage)
                {
                    // All three Chinese variants use the _CN texts; every language other than
                    // Chinese or Japanese uses the _EN texts in the default branch.
                    case SystemLanguage.ChineseSimplified:
                    case SystemLanguage.ChineseTraditional:
                    case SystemLanguage.Chinese:

                        if (AText_CN != string.Empty)
                        {
                            // A null checkpoint means the option has no gate; otherwise it appears
                            // only once IsAllClear is true, so options unlock as checkpoints are
                            // cleared.
                            if(selectACheckpoint == null || selectACheckpoint.IsAllClear)
                            {
                                textList.Add(AText_CN);
                            }
                        }

                        if (BText_CN != string.Empty)
                        {
                            if (selectBCheckpoint == null || selectBCheckpoint.IsAllClear)
                            {
                                textList.Add(BText_CN);
                            }
                        }
                        if (CText_CN != string.Empty)
                        {
                            if (selectCCheckpoint == null || selectCCheckpoint.IsAllClear)
                            {
                                textList.Add(CText_CN);
                            }
                        }
                        if (DText_CN != string.Empty)
                        {
                            if (selectDCheckpoint == null || selectDCheckpoint.IsAllClear)
                            {
                                textList.Add(DText_CN);
                            }
                        }
                        break;
                    case SystemLanguage.Japanese:
                        if (AText_JP != string.Empty)
                        {
                            if (selectACheckpoint == null || selectACheckpoint.IsAllClear)
                            {
                                textList.Add(AText_JP);
                            }
                        }
                        if (BText_JP != string.Empty)
                        {
                            if (selectBCheckpoint == null || selectBCheckpoint.IsAllClear)
                            {
                                textList.Add(BText_JP);
                            }
                        }
                        if (CText_JP != string.Empty)
                        {
                            if (selectCCheckpoint == null || selectCCheckpoint.IsAllClear)
                            {
                                textList.Add(CText_JP);
                            }
                        }
                        if (DText_JP != string.Empty)
                        {
                            if (selectDCheckpoint == null || selectDCheckpoint.IsAllClear)
                            {
                                textList.Add(DText_JP);
                            }
                        }
                        break;
                    default:
                        if (AText_EN != string.Empty)
                        {
                            if (selectACheckpoint == null || selectACheckpoint.IsAllClear)
                            {
                                textList.Add(AText_EN);
                            }
                        }
                        if (BText_EN != string.Empty)
                        {
                            if (selectBCheckpoint == null || selectBCheckpoint.IsAllClear)
                            {
                                textList.Add(BText_EN);
                            }
                        }
                        if (CText_EN != string.Empty)
                        {
                            if (selectCCheckpoint == null || selectCCheckpoint.IsAllClear)
                            {
                                textList.Add(CText_EN);
                            }
                        }
                        if (DText_EN != string.Empty)
                        {
                            if (selectDCheckpoint == null || selectDCheckpoint.IsAllClear)
                            {
                                textList.Add(DText_EN);
                            }
                        }
                        break;
                }
                return textList;
            }
        }
        //在选择后，通过点击的选项，获取接下来要开始的剧情
        public TalkManager.Talk AfterSelectionAndGetTalk(string text)
        {
            // Compares the clicked text with the current language's texts in order A to D, so if
            // two options share a text the earlier slot wins. On a match the flag is set and "1"
            // is saved under ID + "SelectionAViewed" (or B, C, D) before the talk is looked up, so
            // the pick is stored even when the returned talk is null.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.Chinese:
                    if (text == AText_CN)
                    {
                        ASelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionAViewed", "1");
                        return selectATalk;
                    }
                    if (text == BText_CN)
                    {
                        BSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionBViewed", "1");
                        return selectBTalk;
                    }
                    if (text == CText_CN)
                    {
                        CSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionCViewed", "1");
                        return selectCTalk;
                    }
                    if (text == DText_CN)
                    {
                        DSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionDViewed", "1");
                        return selectDTalk;
                    }
                    // Text that matches no option returns null and saves nothing.
                    return null;
                case SystemLanguage.Japanese:
                    if (text == AText_JP)
                    {
                        ASelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionAViewed", "1");
                        return selectATalk;
                    }
                    if (text == BText_JP)
                    {
                        BSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionBViewed", "1");
                        return selectBTalk;
                    }
                    if (text == CText_JP)
                    {
                        CSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionCViewed", "1");
                        return selectCTalk;
                    }
                    if (text == DText_JP)
                    {
                        DSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionDViewed", "1");
                        return selectDTalk;
                    }
                    return null;
                default:
                    // The default branch covers English and every other system language, matching
                    // the texts SelectionTextList offered in its own default branch.
                    if (text == AText_EN)
                    {
                        ASelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionAViewed", "1");
                        return selectATalk;
                    }
                    if (text == BText_EN)
                    {
                        BSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionBViewed", "1");
                        return selectBTalk;
                    }
                    if (text == CText_EN)
                    {
                        CSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionCViewed", "1");
                        return selectCTalk;
                    }
                    if (text == DText_EN)
                    {
                        DSelected = true;
                        SQLManager.GetInstance().SetOtherInfo(ID + "SelectionDViewed", "1");
                        return selectDTalk;
                    }
                    return null;
            }
        }

        /// <summary>
        /// Answers by text, with the same language choice and A-to-D precedence as
        /// AfterSelectionAndGetTalk; unknown text gives false.
        /// </summary>
        public bool IsSelected(string text)
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.Chinese:
                    if (text == AText_CN)
                    {
                        return ASelected;
                    }
                    if (text == BText_CN)
                    {
                        return BSelected;
                    }
                    if (text == CText_CN)
                    {
                        return CSelected;
                    }
                    if (text == DText_CN)
                    {
                        return DSelected;
                    }
                    return false;
                case SystemLanguage.Japanese:
                    if (text == AText_JP)
                    {
                        return ASelected;
                    }
                    if (text == BText_JP)
                    {
                        return BSelected;
                    }
                    if (text == CText_JP)
                    {
                        return CSelected;
                    }
                    if (text == DText_JP)
                    {
                        return DSelected;
                    }
                    return false;
                default:
                    if (text == AText_EN)
                    {
                        return ASelected;
                    }
                    if (text == BText_EN)
                    {
                        return BSelected;
                    }
                    if (text == CText_EN)
                    {
                        return CSelected;
                    }
                    if (text == DText_EN)
                    {
                        return DSelected;
                    }
                    return false;
            }
        }

        /// <summary>
        /// Stays null unless showingCharacterID names a character that CharacterManager finds;
        /// assigned only in Initial.
        /// </summary>
        public CharacterManager.Character ShowingCharacter;

        //初始化
        public void Initial()
        {
            #region 语言版本
            // The English fallback runs before the Japanese one, so a slot with only Chinese text
            // shows it in all three languages. For example, AText_CN "是" with the rest empty
            // leaves AText_EN and AText_JP both "是".
            if (AText_EN == string.Empty)
            {
                AText_EN = AText_CN;
            }
            if (AText_JP == string.Empty)
            {
                AText_JP = AText_EN;
            }
            if (BText_EN == string.Empty)
            {
                BText_EN = BText_CN;
            }
            if (BText_JP == string.Empty)
            {
                BText_JP = BText_EN;
            }
            if (CText_EN == string.Empty)
            {
                CText_EN = CText_CN;
            }
            if (CText_JP == string.Empty)
            {
                CText_JP = CText_EN;
            }
            if (DText_EN == string.Empty)
            {
                DText_EN = DText_CN;
            }
            if (DText_JP == string.Empty)
            {
                DText_JP = DText_EN;
            }
            #endregion
            // Each non-empty ID is parsed and looked up twice. A miss leaves the checkpoint null,
            // while a non-numeric ID makes Convert.ToInt32 throw out of the manager's constructor.
            if (selectACheckpointID != string.Empty && CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectACheckpointID)) != null)
            {
                selectACheckpoint = CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectACheckpointID));
            }
            if (selectBCheckpointID != string.Empty && CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectBCheckpointID)) != null)
            {
                selectBCheckpoint = CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectBCheckpointID));
            }
            if (selectCCheckpointID != string.Empty && CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectCCheckpointID)) != null)
            {
                selectCCheckpoint = CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectCCheckpointID));
            }
            if (selectDCheckpointID != string.Empty && CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectDCheckpointID)) != null)
            {
                selectDCheckpoint = CheckpointManager.Instance.GetCheckpoint(Convert.ToInt32(selectDCheckpointID));
            }

            // Saved picks are restored only for slots with Chinese text. Any stored non-empty
            // value counts as picked, and a slot without Chinese text keeps false until chosen.
            if (AText_CN != string.Empty)
            {
                if (SQLManager.GetInstance().GetOtherInfo(ID + "SelectionAViewed") == string.Empty)
                {
                    ASelected = false;
                }
                else
                {
                    ASelected = true;
                }
            }
            if (BText_CN != string.Empty)
            {
                if (SQLManager.GetInstance().GetOtherInfo(ID + "SelectionBViewed") == string.Empty)
                {
                    BSelected = false;
                }
                else
                {
                    BSelected = true;
                }
            }
            if (CText_CN != string.Empty)
            {
                if (SQLManager.GetInstance().GetOtherInfo(ID + "SelectionCViewed") == string.Empty)
                {
                    CSelected = false;
                }
                else
                {
                    CSelected = true;
                }
            }
            if (DText_CN != string.Empty)
            {
                if (SQLManager.GetInstance().GetOtherInfo(ID + "SelectionDViewed") == string.Empty)
                {
                    DSelected = false;
                }
                else
                {
                    DSelected = true;
                }
            }
            if (showingCharacterID != string.Empty && CharacterManager.Instance.GetCharacter(showingCharacterID) != null)
            {
                ShowingCharacter = CharacterManager.Instance.GetCharacter(showingCharacterID);
            }
        }
    }
}
