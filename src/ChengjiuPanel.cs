/*
 * Achievement list where child i of root stands for achievement i and shows its state from
 * PlayerPrefs key "cj"+i. Init refreshes the list on every enable. Clicking a locked entry briefly
 * pops its third child, and HidePanel fades the panel out and then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChengjiuPanel : MonoBehaviour
{

    public Transform root;
    void Start()
    {
        EventInterface.AddOnEvent(transform.gameObject, this.gameObject, "Click", "onClick");

        for (int i = 0; i < root.childCount; i++)
        {
            EventInterface.AddOnEvent(root.GetChild(i).gameObject, this.gameObject, "Click", "onClick");

        }
    }

    private void OnEnable()
    {
        Init();
    }

    public void Click(GameObject go)
    {
        Transform tr = go.transform;
        // Child 0 is active only for earned entries, so those ignore clicks. For a locked entry,
        // child 2 grows to scale 1 over one second and is hidden again when that tween is killed.
        if (tr.GetChild(0).gameObject.activeSelf)
        {
            return;
        }
        tr.GetChild(2).gameObject.SetActive(true);
        tr.GetChild(2).DOScale(1f, 1f).OnKill(() =>
        {
            tr.GetChild(2).gameObject.SetActive(false);
        });


    }
    public void HidePanel()
    {
        transform.GetComponent<Image>().enabled = false;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
    
        // Destroy waits for the 0.4 s fade, so the panel is not removed mid-animation.
        transform.GetComponent<CanvasGroup>().DOFade(0f, 0.4f).OnKill(() =>
        {
            Destroy(gameObject);
        });
     
    }

    public void Init()
    {
        for (int i = 0; i < root.childCount; i++)
        {
            // State 1 means earned but not yet viewed. It is promoted to 2, so child 1 fades from
            // alpha 0 to 1 only on the first viewing. State 2 shows both children at full alpha,
            // and any other value hides them.
            if (PlayerPrefs.GetInt("cj" + i) == 1)
            {
                PlayerPrefs.SetInt("cj" + i, 2);
                print(i + "|" + PlayerPrefs.GetInt("cj" + i));
                print(root.GetChild(i).name);
                root.GetChild(i).GetChild(0).gameObject.SetActive(true);
                root.GetChild(i).GetChild(1).GetComponent<CanvasGroup>().alpha = 0f;
                root.GetChild(i).GetChild(1).gameObject.SetActive(true);
                root.GetChild(i).GetChild(1).GetComponent<CanvasGroup>().DOFade(1f, 0.5f);
            }

            else if (PlayerPrefs.GetInt("cj" + i) == 2)
            {
                print(i + "|" + PlayerPrefs.GetInt("cj" + i));

                root.GetChild(i).GetChild(0).gameObject.SetActive(true);
                root.GetChild(i).GetChild(1).GetComponent<CanvasGroup>().alpha = 1f;
                root.GetChild(i).GetChild(1).gameObject.SetActive(true);

            }
            else
            {
                print(i + "|" + PlayerPrefs.GetInt("cj" + i));

                root.GetChild(i).GetChild(0).gameObject.SetActive(false);
                root.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
        }
    }
}
