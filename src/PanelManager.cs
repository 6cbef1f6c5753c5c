/*
 * Loads the game's panels from Resources prefabs. Load instantiates folder + name under
 * Canvas_scene/PanelRoot and keeps it on a stack: the panel on top is the one shown last, a panel
 * already loaded is shown again instead of loaded twice, and heidLastPanel hides the one below.
 * lastPanel closes the top panel (destroyed when it was loaded with aotodestory or dele is set,
 * else hidden) and shows the one below; heidPanel only closes the top one. LoadOther instantiates a
 * prefab under any parent without keeping it. The top panel's name is saved as the level's current
 * sub-panel (GameManager.SetCurSceneTX), which gameSceneManager reopens on entering the level.
 * isUiShow is set while a UI panel covers the scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelManager
{
    private static PanelManager instance;
    public static bool isUiShow = false;

    private class Panel
    {
        public string name;
        public GameObject go;
        public bool aotodestory;
    }

    private List<Panel> panels = new List<Panel>();
    private List<Panel> hidden = new List<Panel>();

    public static PanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PanelManager();
        }
        return instance;
    }

    public Object Load(string folder, string panelName, bool heidLastPanel, bool aotodestory)
    {
        panels.RemoveAll(p => p.go == null);
        hidden.RemoveAll(p => p.go == null);
        Panel top = panels.Count > 0 ? panels[panels.Count - 1] : null;
        Panel panel = panels.Find(p => p.name == panelName) ?? hidden.Find(p => p.name == panelName);
        if (heidLastPanel && top != null && top != panel)
        {
            top.go.SetActive(false);
        }
        if (panel == null)
        {
            panel = new Panel();
            panel.name = panelName;
            panel.go = LoadOther(folder + panelName, GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
        }
        else
        {
            panels.Remove(panel);
            hidden.Remove(panel);
            panel.go.SetActive(true);
        }
        panel.aotodestory = aotodestory;
        panels.Add(panel);
        GameManager.GetInstance().SetCurSceneTX(panelName);
        return panel.go;
    }

    public Object LoadOther(string path, Transform parent)
    {
        GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
        return Object.Instantiate(prefab, parent);
    }

    public void lastPanel(bool showInit, bool dele)
    {
        heidPanel(dele);
        if (panels.Count > 0)
        {
            GameObject last = panels[panels.Count - 1].go;
            if (showInit)
            {
                last.SetActive(false);
            }
            last.SetActive(true);
        }
    }

    public void heidPanel(bool dele)
    {
        panels.RemoveAll(p => p.go == null);
        if (panels.Count == 0)
        {
            return;
        }
        Panel top = panels[panels.Count - 1];
        panels.RemoveAt(panels.Count - 1);
        GameManager.GetInstance().SetCurSceneTX(panels.Count > 0 ? panels[panels.Count - 1].name : string.Empty);
        if (dele || top.aotodestory)
        {
            Object.Destroy(top.go);
        }
        else
        {
            top.go.SetActive(false);
            hidden.Add(top);
        }
    }

    public Transform GetPanel(string name)
    {
        Panel panel = panels.Find(p => p.name == name && p.go != null) ?? hidden.Find(p => p.name == name && p.go != null);
        return panel == null ? null : panel.go.transform;
    }

    public void clearAllPanel()
    {
        panels.AddRange(hidden);
        hidden.Clear();
        foreach (Panel panel in panels)
        {
            if (panel.go != null)
            {
                Object.Destroy(panel.go);
            }
        }
        panels.Clear();
    }

    public void closeWaiting()
    {
        if (GameManager.waitingPanel != null)
        {
            Object.Destroy(GameManager.waitingPanel);
            GameManager.waitingPanel = null;
        }
    }
}
