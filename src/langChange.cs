/*
 * Returns UI strings chosen by Application.systemLanguage. Each method switches on the language
 * and returns a fixed literal, falling back to English for any language without a case. Nothing is
 * cached, so a changed system language takes effect on the next call.
 */
using UnityEngine;

public static class langChange{

    /// <summary>
    /// Message that the previous level has to be cleared first. Chinese and ChineseSimplified share
    /// one case. Russian has no entry and gets the English text.
    /// </summary>
    public static string GetClearLastLevelText() {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseSimplified):
                return "必须先打通上一关";
            case (SystemLanguage.ChineseTraditional):
                return "必須先打通上一關";
            case (SystemLanguage.German):
                return "Wir müssen über die Hürde";
            case (SystemLanguage.Korean):
                return "우리는 장애물을 통과해야한다";
            case (SystemLanguage.French):
                return "Nous devons franchir l'obstacle";
            case (SystemLanguage.Japanese):
                return "私たちは、ハードルを乗り越える必要があります";
        }
        return "You have to get through the last level" ;
    }
    

    /// <summary>
    /// Label for unlocking ahead of time. It covers the same languages as GetClearLastLevelText.
    /// </summary>
    public static string GetUnlockAheadText()
    {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseSimplified):
                return "提前解锁";
            case (SystemLanguage.ChineseTraditional):
                return "提前解鎖";
            case (SystemLanguage.German):
                return "Schalte Voraus";
            case (SystemLanguage.Korean):
                return "미리 잠금 해제";
            case (SystemLanguage.French):
                return "Déverrouillez avance";
            case (SystemLanguage.Japanese):
                return "事前のロックを解除";
        }
        return "Unlock in advance";
    }
    /// <summary>
    /// Hint price text. The amount of 12 coins is written into every string, so changing the price
    /// means editing each one. Chinese has its own braced case with the same text as
    /// ChineseSimplified, and Russian is covered here.
    /// </summary>
    public static string GetEachTipsText()
    {

        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
                {
                    return "十二个金币可以解锁一页提示";
                }

            case (SystemLanguage.ChineseSimplified):
                return "十二个金币可以解锁一页提示";
            case (SystemLanguage.ChineseTraditional):
                return "十二個金幣可以解鎖一頁提示";
            case (SystemLanguage.German):
                return "Die Freischaltung jeder Seite erfordert 12 Goldmünzen";
            case (SystemLanguage.Korean):
                return "각 페이지의 잠금을 해제하려면 12 개의 금화가 필요합니다.";
            case (SystemLanguage.French):
                return "Débloquer chaque page nécessite 12 pièces d'or";
            case (SystemLanguage.Japanese):
                return "各ページのロックを解除するには12個の金貨が必要です";
            case (SystemLanguage.Russian):
                return "12 золото отпереть один подсказка";
        }

        return "Each tips can be unlocked with 12 gold coins";  
    }
    /// <summary>
    /// Review prompt. Only the Chinese variants are localized, and ChineseTraditional returns the
    /// simplified-script string.
    /// </summary>
    public static string PJToGetCoins()
    {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
                {
                    return "评论游戏";
                }

            case (SystemLanguage.ChineseSimplified):
                return "评论游戏";
            case (SystemLanguage.ChineseTraditional):
                return "评论游戏";
        }

        return "Review game";
    }
    /// <summary>
    /// Prompt asking for a good review. Apart from GetEachTipsText, it is the only method with a
    /// Russian case.
    /// </summary>
    public static string GetFreeGoldPJText() {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseSimplified):
                return "给个好评";
            case (SystemLanguage.ChineseTraditional):
                return "給個好評";
            case (SystemLanguage.German):
                return "Geben sie ein Großes lob";
            case (SystemLanguage.Korean):
                return "여기 개 호평";
            case (SystemLanguage.French):
                return "- un éloge";
            case (SystemLanguage.Japanese):
                return "好評を与える";
            case (SystemLanguage.Russian):
                return "дать  высокую оценку";
        }
        return "Give a good opinion";
    }
    /// <summary>
    /// Store amount text, with 30 coins built into the literal. All three Chinese variants share
    /// one string and only Japanese has its own, so German, Korean, French and Russian get English.
    /// </summary>
    public static string GetstoreDetil1()
    {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseSimplified):
            case (SystemLanguage.ChineseTraditional):
                return "30个金币";
            case (SystemLanguage.Japanese):
                return "30個の金貨";
        }
        return "30 gold coins";
    }
    /// <summary>
    /// Store label for the current level. It covers the same languages as GetstoreDetil1.
    /// </summary>
    public static string GetstoreDetil_curLevel()
    {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseSimplified):
            case (SystemLanguage.ChineseTraditional):
                return "当前关卡";
            case (SystemLanguage.Japanese):
                return "現在のステージ";
        }
        return "Current level";
    }
    /// <summary>
    /// Store label for all levels. It covers the same languages as GetstoreDetil1.
    /// </summary>
    public static string GetstoreDetil2()
    {
        switch (Application.systemLanguage)
        {
            case (SystemLanguage.Chinese):
            case (SystemLanguage.ChineseSimplified):
            case (SystemLanguage.ChineseTraditional):
                return "所有关卡";
            case (SystemLanguage.Japanese):
                return "すべてのステージ";
        }
        return "All levels";
    }
}
