/*
 * Runs a puzzle where selected items must be placed on a click point in a set order. Start splits
 * the comma-separated Answerstr into the expected digit sequence and collects the accepted item
 * names. Each accepted placement flies a clone of the item to the click point, uses the item up
 * and shows its placed image. GetIndex turns the item name into a digit, and check compares that
 * digit with the next expected answer. A wrong digit restarts the sequence. Completing the
 * sequence calls onOpen after one second, provided GetCanOp allows it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class click_by_one_by_youhua : baseGuizi
{
    /// <summary>
    /// Position in answers of the next digit the player must supply.
    /// </summary>
    private string nextNumb;
    private int index;
    public string Answerstr;
    private string[] answers;

    private bool isOver;
    private Transform click_btn;
    private Transform itemRoot;
    private Transform itemShowRoot;
    private Transform itemC;

    [Header("使用道具的名字")]
    public string[] useItems;

    /// <summary>
    /// Lock that makes clicks within two seconds of an accepted click do nothing.
    /// </summary>
    private bool canUse = true;
    ArrayList useList = new ArrayList();

    void Start()
    {
        if (Answerstr != string.Empty)
        {
            answers = Answerstr.Split(',');
            index = 0;
        }

        click_btn = transform.Find("click");
        itemRoot = transform.Find("itemRoot");
        itemC = transform.Find("itemC");
        if (itemC == null)
        {
            // With no "itemC" child, placed images are parented to this object itself.
            itemC = transform;
        }
        itemShowRoot = transform.Find("itemShowRoot");
        NewEventInterface.AddOnEvent(click_btn, Click);
        for (int i = 0; i < useItems.Length; i++)
        {
            useList.Add(useItems[i]);
        }
    }

    /// <summary>
    /// Maps each of five fixed item names to a digit from "1" to "5"; any other name gives an empty
    /// string.
    /// </summary>
    string GetIndex(string itemName)
    {
        if (itemName == "g1_s11_knp_baise")
        {
            return "1";
        }
        if (itemName == "g1_s11_knp_chengse")
        {
            return "2";
        }
        if (itemName == "g1_s11_knp_hongse")
        {
            return "3";
        }
        if (itemName == "g1_s11_knp_huangse")
        {
            return "4";
        }
        if (itemName == "g1_s11_knp_lvse")
        {
            return "5";
        }
        return string.Empty;
    }

    public void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        if (!canUse)
        {
            return;
        }
        canUse = false;
        timerManager.GetInstance().addTimer(2f, (int timerID, System.Object userData) =>
        {
            canUse = true;
        });
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        GameObject obj = gameSceneManager.instance.GetSelectOBJ();
        // Only a selected item whose name is in useItems is placed; other clicks just play the
        // sound.
        if (obj != null && useList.Contains(obj.name))
        {
            string name = obj.name;
            gameSceneManager.instance.getItem(null, "g1_s11_knnp", 1);
            Transform daoju = obj.transform.Find("daoju");
            Transform ItemClone = Instantiate(daoju, daoju.position, daoju.rotation, daoju.parent);
            ItemClone.SetParent(uiManager.instance.transform, true);
            // The item is used up, the clone destroyed and the placed image shown only when the
            // move tween ends.
            ItemClone.DOMove(click_btn.position, 0.5f).OnKill(() =>
            {
                gameSceneManager.instance.useItem(obj.name, true);
                DestroyObject(ItemClone.gameObject);
                showPutItem(name);
            });
            // A true result means a correct but not final item, so index keeps its advance. Any
            // other result resets index to 0. With answers 3,1,2, placing 3 then 2 sets index back
            // to 0 on the 2.
            if (check(GetIndex(name)))
            {
                return;
            }
            index = 0;
        }
    }

    /// <summary>
    /// Clones the children named itemName from itemShowRoot and itemRoot into itemC at their
    /// original local positions. The item image fades in over one second while the show image fades
    /// out and is destroyed.
    /// </summary>
    private void showPutItem(string itemName)
    {
        Transform showOBJ = itemShowRoot.Find(itemName);
        Transform itemOBJ = itemRoot.Find(itemName);
        Transform showClone = Instantiate(showOBJ, transform.position, transform.rotation, transform);
        Transform itemClone = Instantiate(itemOBJ, transform.position, transform.rotation, transform);
        itemClone.SetParent(itemC, false);
        showClone.SetParent(itemC, false);
        itemClone.localPosition = itemOBJ.localPosition;
        showClone.localPosition = showOBJ.localPosition;
        showClone.gameObject.SetActive(true);
        itemClone.gameObject.SetActive(true);
        Image showImage = showClone.GetComponent<Image>();
        Image itemImage = itemClone.GetComponent<Image>();
        itemImage.DOFade(0, 0);
        itemImage.DOFade(1, 1);
        showImage.DOFade(0, 1).OnKill(() =>
        {
            Object.Destroy(showClone.gameObject);
        });
    }
    /// <summary>
    /// Returns true only when numb matches answers[index] and more answers remain, advancing index.
    /// A match on the last answer marks the puzzle over and schedules onOpen one second later, if
    /// GetCanOp is true. It returns false in that case too.
    /// </summary>
    private bool check(string numb)
    {
        if (int.Parse(answers[index]) == int.Parse(numb))
        {
            if (index == answers.Length - 1)
            {
                print(11);
                Debug.Log(GetCanOp());
                if (GetCanOp())
                {
                    timerManager.GetInstance().addTimer(1, (int timerID, System.Object userData) =>
                    {
                        onOpen();
                    });
                    isOver = true;
                    return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                index++;
                return true;
            }
        }
        else
        {
            return false;
        }
    }
}
