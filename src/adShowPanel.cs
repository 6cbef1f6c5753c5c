/*
 * A reward panel with buttons for a rewarded video, a rating page, the store and closing. While it
 * exists, PanelManager.isUiShow is true and the gold label follows GameManager's gold event;
 * OnDestroy undoes both. Video views are counted in PlayerPrefs, and every second completed view
 * calls ChangeTipsCount(1). The remaining methods return fixed messages in the device language.
 */
using UnityEngine;
using UnityEngine.UI;

public class adShowPanel : MonoBehaviour
{
    public  static adShowPanel instance=null;
    public Text myGold;
    public Text timesText;
    public Transform lookVedioBtn;
    public Transform pjBtn;
    public Transform storeBtn;
    public Transform close;
    private bool timeOver3;
    private bool btn2Click;

    private int cur_lookTimes;     //看视频次数
    // Use this for initialization
    void Start()
    {
        PanelManager.isUiShow = true;
        // Restores the saved view count, so progress toward the reward survives closing the panel.
        cur_lookTimes = PlayerPrefs.GetInt("cur_lookTimes", 0);
        instance = this;
        NewEventInterface.AddOnEvent(lookVedioBtn, Click);
        NewEventInterface.AddOnEvent(pjBtn, Click);
        NewEventInterface.AddOnEvent(storeBtn, Click);
        NewEventInterface.AddOnEvent(close, Click);
        // Paired with DeleEvent_gold in OnDestroy; removing either side leaves the handler
        // registered after the panel is gone.
        GameManager.GetInstance().AddEvent_gold(upDataGoldShow);
        upDataGoldShow();
        // Shows how many views remain before the reward, which is 2 minus the saved count. For
        // example, with one view saved it shows 1 between info texts 337 and 338.
        timesText.text = otherInfo.getInfo(337) + (2 - cur_lookTimes) + otherInfo.getInfo(338);
    }





    //奖电数显示更新
    public void upDataGoldShow()
    {
        myGold.text = string.Empty + GameManager.GetInstance().getGoldCount();
    }

    private void OnDestroy()
    {
        PanelManager.isUiShow = false;
        GameManager.GetInstance().DeleEvent_gold(upDataGoldShow);
    }

    private void Click(Transform tr)
    {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == lookVedioBtn)
        {

            // The count changes and the panel closes only when ADManager invokes this callback.
            GetInstance<ADManager>.Instance().PlayRewardedVideo(() =>
            {
                cur_lookTimes++;
                // Example: the saved count is 1, and one more view makes 2. One tip is added, the
                // getRewardCount key goes up by one, a message shows, and the count resets to 0
                // before it is saved.
                if (cur_lookTimes == 2)      //到了看视频领取次数的时候
                {
                    GameManager.GetInstance().ChangeTipsCount(1);
                    int newRewardCount = PlayerPrefs.GetInt("getRewardCount", 0);
                    newRewardCount++;
                    PlayerPrefs.SetInt("getRewardCount", newRewardCount);
                    GameManager.GetInstance().showMessage(otherInfo.getInfo(26), otherInfo.getInfo(336), null);
                    cur_lookTimes = 0;
                }
                PlayerPrefs.SetInt("cur_lookTimes", cur_lookTimes);
                // The panel closes after every completed view, not only after the one that gives
                // the reward.
                closePanel();
            });
           




        }
        else if (tr == pjBtn)
        {
              // Unlike the other buttons, the rating button leaves the panel open.
              GameManager.GetInstance().goPJPanel();

        }
        else if (tr == storeBtn)
        {
            GameManager.GetInstance().showStore();
            closePanel();
        }
        else if (tr == close)
        {
            closePanel();
        }

    }
    //给金币
    private void addGoldByLook(int numb)
    {
        GameManager.GetInstance().setGoldCount(numb);
    }
    //风别销毁面板
    private void closePanel()
    {
        Object.Destroy(gameObject);
    }
    void Update()
    {
    }
    //没准备好
    public string ADNotReady()
    {
        // Simplified and generic Chinese share one text, and any language not listed falls back to
        // English.
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.Chinese)
        {
            return "广告尚未准备好，请稍等片刻，然后再试一次";
        }
        else if (lan == SystemLanguage.ChineseTraditional)
        {
            return "廣告尚未準備好，請稍等片刻，然後再試一次";
        }
        else if (lan == SystemLanguage.German)
        {
            return "Werbung ist nicht fertig, bitte versuche es erneut";
        }
        else if (lan == SystemLanguage.Korean)
        {
            return "광고 준비가되지 않았습니다. 다시 시도하십시오.";
        }
        else if (lan == SystemLanguage.French)
        {
            return "La publicité n'est pas prête, réessayez";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "広告が準備されていません。もう一度お試しください";
        }
        else
        {
            return "Advertisement is not ready,please wait for a while and then try again.";
        }
    }
    //次数用完
    public string TimesOut()
    {
        // Uses the same language choice as ADNotReady.
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.Chinese)
        {
            return "观看视频广告的次数已经用完了。";
        }
        else if (lan == SystemLanguage.ChineseTraditional)
        {
            return "觀看視頻廣告的次數已經用完了。";
        }
        else if (lan == SystemLanguage.German)
        {
            return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";
        }
        else if (lan == SystemLanguage.Korean)
        {
            return "동영상 시청 횟수가 다되었습니다.";
        }
        else if (lan == SystemLanguage.French)
        {
            return "Le nombre de fois de regarder la vidéo AD a été épuisé.";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "ビデオADの視聴回数がなくなった。";
        }
        else
        {
            return "The number of times of watching video AD has been run out.";
        }
    }

    public string VideoText1()
    {
        // Only Chinese and Japanese get their own text here; every other language gets English.
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.Chinese)
        {
            return "观看视频";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "ビデオを見る"; ;
        }
        else
        {
            return "Watch Video";
        }
    }

    public string VideoText2()
    {
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.ChineseSimplified || lan == SystemLanguage.Chinese)
        {
            return "观看视频并下载";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "ビデオを見てダウンロードして"; 
        }
        else
        {
            return "Watch the video and download";
        }
    }
}
