/*
 * Runs the track-switching puzzle. Each slot in btns shows one active child piece, and clicking
 * two slots swaps their active pieces. Every swap restarts the three runners from their origins
 * with fresh trails. Runners call Check when they reach their own goal; once all three goal
 * markers are lit and the base allows it, the first trail blinks and the base onOpen fires.
 */
using UnityEngine;
using DG.Tweening;
public class MieBaJiGuan : baseGuizi
{
    public Transform[] btns;
    public Transform selectBtn;
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject man1;
    public GameObject man2;
    public GameObject man3;
    public GameObject tr1;
    public GameObject tr2;
    public GameObject tr3;
    public GameObject d1;
    public GameObject d2;
    public GameObject d3;
    public Transform showItem;
    /// <summary>
    /// One-based index of the child each slot shows at start, with one entry per element of btns.
    /// </summary>
    public int[] Startindexs;
    private void OnEnable()
    {
        // Slot setup and the first run happen 0.1 s after enabling, while goal markers are cleared
        // at once.
        Invoke("Init", 0.1f);
        DInit();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    void Init() {
        for (int i = 0; i < btns.Length; i++)
        {
            for (int j = 0; j < btns[i].childCount; j++)
            {
                btns[i].GetChild(j).gameObject.SetActive(false);
            }
            // Startindexs values are one-based, so a value of 2 activates child 1.
            btns[i].GetChild(Startindexs[i] - 1).gameObject.SetActive(true);
        }
        GOGO();
    }

    public void BntClick(int index) {
        // The first click selects a slot and shows the highlight over it; the second click
        // performs the swap.
        if (selectBtn == null)
        {
            selectBtn = btns[index];
            showSele();
        }
        else {
            // si and bi are the indices of the active child in the selected and the clicked slot;
            // a slot with none active counts as 0.
            int si = 0;
            int bi = 0;
            for (int i = 0; i < selectBtn.childCount; i++)
            {
                if (selectBtn.GetChild(i).gameObject.activeSelf)
                {
                    si = i;
                    break;
                }
            }
            for (int i = 0; i < btns[index].childCount; i++)
            {
                if (btns[index].GetChild(i).gameObject.activeSelf)
                {
                    bi = i;
                    break;
                }
            }
            // Swaps by index: if the selected slot showed child 2 and the clicked slot child 0,
            // they now show 0 and 2. Clicking the same slot twice leaves it unchanged.
            selectBtn.GetChild(si).gameObject.SetActive(false);
            selectBtn.GetChild(bi).gameObject.SetActive(true);
            btns[index].GetChild(bi).gameObject.SetActive(false);
            btns[index].GetChild(si).gameObject.SetActive(true);
            heidShow();
            selectBtn = null;
            GOGO();
        }
    }

    void showSele() {
        showItem.localPosition = selectBtn.localPosition;
        showItem.gameObject.SetActive(true);
    }
    void heidShow() {
        showItem.gameObject.SetActive(false);
    }

    public void GOGO()
    {
        // Clears the markers that Check tests before the runners restart.
        DInit();
        man1.GetComponent<Rigidbody2D>().simulated = true;
        man2.GetComponent<Rigidbody2D>().simulated = true;
        man3.GetComponent<Rigidbody2D>().simulated = true;
        // Old trail clones are destroyed and the runners are moved back to their local origin. The
        // fresh clones of tr1 to tr3 become children of the runners so their trails follow them.
        if (go1)
        {
            Destroy(go1.gameObject);
            man1.transform.localPosition = Vector3.zero;
        }
        if (go2)
        {
            Destroy(go2.gameObject);
            man2.transform.localPosition = Vector3.zero;
        }
        if (go3)
        {
            Destroy(go3.gameObject);
            man3.transform.localPosition = Vector3.zero;
        }
        go1 = Instantiate(tr1, man1.transform);
        go2 = Instantiate(tr2, man2.transform);
        go3 = Instantiate(tr3, man3.transform);
        man1.GetComponent<MieBa>().Init();
        man2.GetComponent<MieBa>().Init();
        man3.GetComponent<MieBa>().Init();
    }

    public void Check()
    {
        if (d1.activeSelf && d2.activeSelf && d3.activeSelf&&GetCanOp())
        {
            // Three chained 0.2 s scale tweens act as timing steps to blink the first trail thin,
            // thick, thin, thick before onOpen runs.
            go1.GetComponent<TrailRenderer>().startWidth = 0.05f;
            go1.GetComponent<TrailRenderer>().endWidth = 0.05f;
            go1.transform.DOScale(1, 0.2f).OnComplete(()=> {
                go1.GetComponent<TrailRenderer>().startWidth = 0.15f;
                go1.GetComponent<TrailRenderer>().endWidth = 0.15f;
                go1.transform.DOScale(1, 0.2f).OnComplete(() => {
                    go1.GetComponent<TrailRenderer>().startWidth = 0.05f;
                    go1.GetComponent<TrailRenderer>().endWidth = 0.05f;
                    go1.transform.DOScale(1, 0.2f).OnComplete(() => {
                        go1.GetComponent<TrailRenderer>().startWidth = 0.15f;
                        go1.GetComponent<TrailRenderer>().endWidth = 0.15f;
                        onOpen();
                    });
                });
            });
        }
    }

    public void DInit() {
        d1.SetActive(false);
        d2.SetActive(false);
        d3.SetActive(false);
    }
}
