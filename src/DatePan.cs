/*
 * Fills a date panel on enable and, when its button is pressed, tears down the UI and loads the
 * current level one second later. The click flag blocks repeat presses until that load has
 * started.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// 日期面板
/// </summary>
public class DatePan : MonoBehaviour {

    public Transform now_date_text;
    public Transform last_date_text;
    public Transform last_text;

    public bool click=false;

    private void OnEnable()
    {
        string lastDate = PlayerPrefs.GetString("lastClickData");
        string nowDate = DateTime.Now.ToLongDateString();

        // The label and last date are only replaced when a value was saved under lastClickData;
        // otherwise their scene text stays.
        if (lastDate != string.Empty) {
            last_date_text.GetComponent<Text>().text = lastDate;
            last_text.GetComponent<Text>().text = "上次通关时间";
        }

        now_date_text.GetComponent<Text>().text = nowDate;
    }


    public void ButtononClick(GameObject go) {
        if (click) {
            return;
        }
        click = true;
        StartButton();
        timerManager.GetInstance().addTimer(1f, new Timer.TimerCallback((int timerID, object userData) => {
            PanelManager.GetInstance().clearAllPanel();
            if (uiManager.instance != null) {
                Destroy(uiManager.instance.gameObject);
            }
            GameManager.GetInstance().loadLevel(GameManager.GetInstance().GetCurLevel());
            click = false;
        }));
    }

    void StartButton() {
        PanelManager.GetInstance().clearAllPanel();
        if (uiManager.instance != null) {
            Destroy(uiManager.instance.gameObject);
        }
    }
    
}
