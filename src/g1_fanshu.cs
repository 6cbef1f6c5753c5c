/*
 * Item slot: tapping click with the matching selected inventory item places it. A copy animates to
 * the slot, the placed state is saved through SQLManager for this level and scene, and the item is
 * consumed; half a second later the placed copy under itemRoot appears and hasZhi is set. Any
 * other tap plays a sound and calls onOpen if GetCanOp allows.
 */
using UnityEngine;
using DG.Tweening;
public class g1_fanshu : baseGuizi
{
    Transform clickBtn;
    Transform itemRoot;
    public bool heidByClickBtn;
    public bool isBtnClick;
    public string useItemName;

    public string put_Over_change_string;


    bool hasZhi;
    // Start is called before the first frame update
    void Start()
    {
        clickBtn = transform.Find("click");
        itemRoot = transform.Find("itemRoot");
        if (isBtnClick)
        {
            NewEventInterface.AddOnEvent(clickBtn, Click, "ButtononClick");
        }
        else
        {
            NewEventInterface.AddOnEvent(clickBtn, Click);
        }

        // Restores an earlier saved placement, so the slot shows it and skips the placing path.
        if (useItemName != string.Empty)
        {
            if (SQLManager.GetInstance().GetPutItemState(useItemName, LevelInGame, sceneInGame))
            {
                hasZhi = true;
                itemRoot.Find(useItemName).gameObject.SetActive(true);
            }
        }
    }
    public void Click(Transform tr)
    {

        if (tr == clickBtn)
        {
            useZhi(); 
        }
    }

    void openGuizi()
    {
        if (GetCanOp())
        {
            onOpen();
        }
    }


    void useZhi()
    {
        if (hasZhi)
        {
            audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
            openGuizi();
            return;
        }
        else
        {
            var selectOBJ = gameSceneManager.instance.GetSelectOBJ();
            if (selectOBJ != null && useItemName == selectOBJ.name)
            {
                var daoju = selectOBJ.transform.Find("daoju");
                // The copy is created under uiManager at the source's pose, then reparented here
                // keeping its world pose, and destroyed when its 0.5 s move to clickBtn ends.
                Transform ItemClone = Instantiate(daoju, daoju.position, daoju.rotation, uiManager.instance.transform);
                ItemClone.SetParent(transform, true);

                timerManager.GetInstance().addTimer(0.5f,showPutItem, itemRoot.Find(selectOBJ.name));
                ItemClone.DOLocalMove(clickBtn.localPosition, 0.5f).OnKill(() =>
                {
                    DestroyObject(ItemClone.gameObject);
                });
                SQLManager.GetInstance().ChangePutItemState(selectOBJ.name, LevelInGame, sceneInGame, true);
                gameSceneManager.instance.useItem(selectOBJ.name, true);
                // Expects at least three comma-separated integers and reads only the first three.
                // Fewer throws IndexOutOfRangeException, and non-numbers throw FormatException.
                if (put_Over_change_string!=string.Empty)
                {
                    var overInfo = put_Over_change_string.Split(',');
                    for (int i = 0; i < overInfo.Length; i++)
                    {
                        SQLManager.GetInstance().SaveOverGuiZi(int.Parse(overInfo[0]), int.Parse(overInfo[1]), int.Parse(overInfo[2]),1);
                    }
                }

            }
            else
            {
                audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
                openGuizi();
            }
        }
    }

    /// <summary>
    /// Timer callback: userData must be a Transform, the itemRoot child named after the item.
    /// </summary>
    void showPutItem(int id,object userData)
    {
        Transform tr = (Transform)userData;
        tr.gameObject.SetActive(true);
        hasZhi = true;
    }
}
