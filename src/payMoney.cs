/*
 * Coin payment gate that runs on each enable. With at least payCount gold, it calls
 * setGoldCount(-payCount), sets SuccessTr as the single object to open, plays the pay sound and
 * calls onOpen. Otherwise it shows a not-enough-coins message, clears that entry, shows failTr if
 * set and deactivates itself.
 */
using UnityEngine;

public class payMoney : baseGuizi {

	public int payCount;
    public GameObject SuccessTr;
    public GameObject failTr;
   // Use this for initialization
	void OnEnable () {
        base.OnEnable();

        //预定义完成时需要打开的物体列表
        完成后要打开的物体列表 = new GameObject[1];
       // Example: 40 gold with payCount 30 takes the paying branch; 20 gold takes the failing one.
       if (GameManager.GetInstance().getGoldCount() >= payCount)
       {
           GameManager.GetInstance().setGoldCount(-payCount);
            完成后要打开的物体列表[0] = SuccessTr;
           audioManager.GetInstance().PlaySoundEffect("music/hgws/支付金币的声音");
           onOpen();
       }
       else
       {
           //点击之后显示提示
           GameManager.GetInstance().showMessage("提示", "金币不足！", null);
            完成后要打开的物体列表[0] = null;
            if (failTr != null)
            {
                failTr.gameObject.SetActive(true);
            }
           gameObject.SetActive(false);
       }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
