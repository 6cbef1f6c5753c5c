/*
 * Rotating picture lock. Each Transform in btn has a step count in star, shown as a Z rotation of
 * star times 每次旋转的角度. A click adds one step, resets to 0 after a full turn and tweens the
 * rotation. check then opens the lock through success once every star equals its ans.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
public class pic_ro : baseGuizi {

    //按钮总数量
    public int btnCount;
    //按钮引用 从左到右存储
    public List<Transform> btn;
    //当前旋转的角度 从左到右
    public List<int> star;
    //正确的旋转角度 从左到右
    public List<int> ans;

    bool isOver = false;

    public float 每次旋转的角度;

	void Start () {
        for (int i=0; i< btn.Count; i++)
        {
            NewEventInterface.AddOnEvent(btn[i], Click);
        }
        init();
	}

    void init()
    {

        for (int i = 0; i < btn.Count; i++)
        {
            // Applies the starting steps instantly, without a tween.
            btn[i].transform.localRotation=Quaternion.Euler(0,0,star[i]*每次旋转的角度);
        }
    }
    public void Click(Transform tr)
    {
        if (isOver)
        {
            return;
        }
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        for (int i=0; i<btn.Count; i++)
        {

            if (tr == btn[i])
            {
                // Example: at 90 degrees per step, star goes 1, 2, 3, then 4 reaches 360 and is
                // reset to 0. So ans values must lie between 0 and 3.
                star[i]++;
                //判断正负值
                if (star[i] * 每次旋转的角度 >=360 || star[i] * 每次旋转的角度 <=-360)
                {
                    star[i] = 0;
                }
                tr.DOLocalRotate(new Vector3(0, 0, star[i] * 每次旋转的角度), 0.2f);
                break;
            }
        }
        check();
    }


    void check()
    {
        // Compares over star.Count entries, so ans needs at least that many.
        for (int i=0; i<star.Count; i++)
        {
            if (star[i]!=ans[i])
            {
                return;
            }
        }
        success();

    }

    void success()
    {
        if (GetCanOp())
        {
            onOpen();
            isOver = true;
        }

    }


	
	void Update () {
	
	}
}
