/*
 * Drives a cabinet that is opened and closed freely through open_btn and close_btn, which swap
 * visibility while root shows the open contents. Start wires both buttons to Click and restores
 * the state saved under saveRootInfo, passing true as the default. It then restores each saved
 * child inside root and calls onOpen. Click writes the new state back through SQLManager. When
 * ContrlGuiziName is set, Click also stores the linked cabinet's state and shows or hides that
 * cabinet's scene object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// 打开关闭的柜子
public class canOpen_closeGuiziRoot : baseGuizi
{
    [Header("是否时buttonClick")]
    public bool IsButtonClick = false;
    private Transform close_btn;
    private Transform open_btn;
    private Transform root;
    [Header("能自由打开关闭的柜子的存储关键字-----必填")]
    public string saveRootInfo;//能自由打开关闭的柜子的存储关键字-----必填
    [Header("所操控的柜子名字-----必填")]
    public int ContrlGuiziName;
    public bool openOrCloseVoice = false;
    public string VoiceName;
    void Start()
    {
        close_btn = transform.Find("close_btn");
        open_btn = transform.Find("open_btn");
        root = transform.Find("root");

        // In button mode a Button component is added where one is missing, so the "ButtononClick"
        // event kind has one to hook.
        if (IsButtonClick)
        {
            if (close_btn.GetComponent<Button>() == null)
            {
                close_btn.gameObject.AddComponent<Button>();
            }
            if (open_btn.GetComponent<Button>() == null)
            {
                open_btn.gameObject.AddComponent<Button>();
            }
            NewEventInterface.AddOnEvent(close_btn, Click, "ButtononClick");
            NewEventInterface.AddOnEvent(open_btn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(close_btn, Click);
            NewEventInterface.AddOnEvent(open_btn, Click);
        }

        bool isState = SQLManager.GetInstance().GetOPState(saveRootInfo, LevelInGame, sceneInGame, true);
        if (isState)
        {
            root.gameObject.SetActive(true);
            open_btn.gameObject.SetActive(false);
            close_btn.gameObject.SetActive(true);
        }
        else
        {
            root.gameObject.SetActive(false);
            open_btn.gameObject.SetActive(true);
            close_btn.gameObject.SetActive(false);
        }
        // Child states are restored only here in Start, not on later re-enables.
        initChildRoot();
        onOpen();
    }

    /// <summary>
    /// Only children carrying a baseGuizi with a non-empty saveOpenInfoKey are touched. Each is
    /// shown or hidden by its own saved state, with its DefaultValue passed as the fallback, and
    /// other children keep their scene state.
    /// </summary>
    private void initChildRoot()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            baseGuizi g = root.GetChild(i).GetComponent<baseGuizi>();
            if ((g != null) && (g.saveOpenInfoKey != string.Empty))
            {
                bool isState = SQLManager.GetInstance().GetOPState(g.saveOpenInfoKey, LevelInGame, sceneInGame, g.DefaultValue);
                if (isState)
                {
                    root.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    root.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
    private void Click(Transform tr)
    {
        if (tr == close_btn)
        {
            
            // An empty saveRootInfo changes the view without storing anything.
            if (saveRootInfo != string.Empty)
            {
                SQLManager.GetInstance().ChangeOPState(saveRootInfo, LevelInGame, sceneInGame, false);           
            }
            root.gameObject.SetActive(false);
            open_btn.gameObject.SetActive(true);
            close_btn.gameObject.SetActive(false);

            // A ContrlGuiziName of 0 means no linked cabinet; for 3, the scene object at
            // "openGuiziRoot/3" is hidden.
            if (ContrlGuiziName != 0)
            {
                SQLManager.GetInstance().ChangeGuiZiState(ContrlGuiziName, LevelInGame, sceneInGame, false);
                chengeSceneOBJState("openGuiziRoot/" + ContrlGuiziName, false);
            }
        }
        else if (tr == open_btn)
        {
            if (saveRootInfo != string.Empty)
            {
                SQLManager.GetInstance().ChangeOPState(saveRootInfo, LevelInGame, sceneInGame, true);
            }
            root.gameObject.SetActive(true);
            open_btn.gameObject.SetActive(false);
            close_btn.gameObject.SetActive(true);
            if (ContrlGuiziName != 0)
            {
                SQLManager.GetInstance().ChangeGuiZiState(ContrlGuiziName, LevelInGame, sceneInGame, true);
                chengeSceneOBJState("openGuiziRoot/" + ContrlGuiziName, true);
            }
        }
        // The sound plays after either button; an empty VoiceName falls back to music/guizi.
        if (openOrCloseVoice)
        {
            if (VoiceName == string.Empty)
            {
                audioManager.GetInstance().PlaySoundEffect("music/guizi");
            }
            else
            {
                audioManager.GetInstance().PlaySoundEffect("music/" + VoiceName);
            }
        }
        
    }
}
