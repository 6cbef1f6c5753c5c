/*
 * On each enable, shows tip tipID through GameManager, then calls onOpen at once when showTime is
 * zero, or after showTime seconds otherwise.
 */
using UnityEngine;

public class showTip : baseGuizi
{
    public int tipID;

    public float showTime;

    void OnEnable()
    {
        if (showTime == 0)
        {
            showTipinfo();
        }
        else
        {
            GameManager.GetInstance().showTip(tipID);
            timerManager.GetInstance().addTimer(showTime, (id, obj) =>
            {
                // Any exception thrown by the delayed onOpen is caught and ignored.
                try
                {
                    onOpen();
                }
                catch
                {
                    //报错是过掉一些没有点击event的鬼子
                }

            });
        }
    }

    private void showTipinfo()
    {
        GameManager.GetInstance().showTip(tipID);
        onOpen();
    }


}
