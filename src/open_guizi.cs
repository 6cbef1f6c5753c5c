/*
 * Opens a cabinet when its "click" child is clicked; Click ignores any other transform. With
 * isBtnClick it first makes sure the child has a Button and listens to its click. Opening needs
 * GetCanOp, then plays a sound, calls onOpen and may hide the child. When GetCanOp refuses,
 * noNothingToPutOBJ is shown if it is set.
 */
using UnityEngine;

public class open_guizi : baseGuizi {

	Transform clickBtn;
	
	//是否通过点击按钮去隐藏
	public bool heidByClickBtn;
	
	//是否通过通过点击按钮去触发事件   点击整个柜子任然可以通过Button.onClick去触发动作
	public bool isBtnClick;

	void Start () {
		clickBtn=transform.Find("click");
		if (isBtnClick)
		{
			if(clickBtn.GetComponent<UnityEngine.UI.Button>()==null){
							clickBtn.gameObject.AddComponent<UnityEngine.UI.Button>();
						}

			NewEventInterface.AddOnEvent(clickBtn,Click,"ButtononClick");
		}else{
				NewEventInterface.AddOnEvent(clickBtn,Click);
		}
	}
		//柜子点击事件传递过来
	public  void Click(Transform tr)
    {
		//每次点击需要检测，点击的是否是这个panel上的物体
		if (tr == clickBtn)
		{
			openGuizi();
		}
    }


	void openGuizi()
	{
		if (GetCanOp())
		{
			audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
			onOpen();
			if (heidByClickBtn)
			{
				clickBtn.gameObject.SetActive(false);
			}

		}
        else 
		{
			if (noNothingToPutOBJ != null)
			{
				noNothingToPutOBJ.gameObject.SetActive(true);
			}
		}
	}
	public GameObject noNothingToPutOBJ;
}
