/*
 * Popup holding up to five picture strips, "op/1" to "op/5", that slide sideways to pick an image.
 * Each click moves that strip's lockN one step, bouncing between 0 and levelCount-1.
 * changePassWord then slides the strip to the matching targetPosN, plays a sound and compares the
 * first btnCount locks with ans1 to ans5. A full match calls onOpen and sets isOpen. Clicking the
 * panel root shrinks and fades the popup out, and enabling it pops it back in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class pic_R_L_move : baseGuizi {

	Transform btn_return;
	Transform showItemGet;
	Transform item1;
	Transform openRoot;

	/// <summary>
	/// Strip buttons. Missing ones stay null and are not wired, so their lockN keeps its Inspector
	/// value.
	/// </summary>
	Transform item_btn1;
	Transform item_btn2;
	Transform item_btn3;
	Transform item_btn4;
	Transform item_btn5;
    //panel需要挂载在的物体
	Transform Mask;
	Transform mask2;

    public int btnCount;

				//根据柜门中可点击的图标的数量，来判断在第几层，第一层为0，例如：第二层有三个图标，则levelCount为2，第一层有5个图标，则为4
	public int levelCount;
    	//每个按钮图片的默认值，最小为0
	public int lock1;
	public int lock2;
	public int lock3;
	public int lock4;
	public int lock5;

    	//每个图片切换的位置
	public float targetPos1;
	public float targetPos2;
	public float targetPos3;
	public float targetPos4;
    	//从左到右，正确的图片索引的值
	public int ans1;
	public int ans2;
	public int ans3;
	public int ans4;
	public int ans5;

     /// <summary>
     /// Once true, changePassWord returns before moving anything, so strips stop sliding and the
     /// answer check never runs again.
     /// </summary>
     bool isOpen;
    //是否往上点击，当最顶端为true，最底端为false
	bool up1=false;
	bool up2=false;
	bool up3=false;
	bool up4=false;
	bool up5=false;

	void Start () {
		//根据数值的多少动态显示按钮
		item_btn1=transform.Find("op/1");
		item_btn2=transform.Find("op/2");
		item_btn3=transform.Find("op/3");
		item_btn4=transform.Find("op/4");
		item_btn5=transform.Find("op/5");

		openRoot=transform.Find("openRoot");
		Mask=transform;
		NewEventInterface.AddOnEvent(Mask,Click1);

		if (item_btn1 != null)
		{
			EventInterface.AddOnEvent(item_btn1.gameObject,gameObject,"Click1","onClick");
			// Moves each strip to its starting image. This also runs the answer check, so starting
			// values that already match open the lock at once.
			changePassWord(item_btn1.gameObject,lock1);
		}
		if (item_btn2!=null) {
			EventInterface.AddOnEvent(item_btn2.gameObject,gameObject,"Click1","onClick");
			changePassWord(item_btn2.gameObject,lock2);
		}

		if (item_btn3!=null) {
			EventInterface.AddOnEvent(item_btn3.gameObject,gameObject,"Click1","onClick");
			changePassWord(item_btn3.gameObject,lock3);
		}
		if (item_btn4!=null) {
			EventInterface.AddOnEvent(item_btn4.gameObject,gameObject,"Click1","onClick");
			changePassWord(item_btn4.gameObject,lock4);
		}
		if (item_btn5!=null) {
			EventInterface.AddOnEvent(item_btn5.gameObject,gameObject,"Click1","onClick");
			changePassWord(item_btn5.gameObject,lock5);
		}
		mask2 = transform.Find("Image");
		if (mask2 != null) {
			NewEventInterface.AddOnEvent(mask2, Click1);
		}

	}

	public void Click1(Transform tr)
	{
		// Only the panel root closes the popup. The scale tween's OnKill deactivates the object
		// when the tween ends or is killed.
		if (tr == Mask)
		{
			transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnKill(() => {
				gameObject.SetActive(false);
			});
			GetComponent<Image>().DOFade(0, 0.35f);
		}
	}
    void OnEnable () {
		base.OnEnable();
		// Zero-duration tweens snap scale and alpha to 0 before animating up, so every enable
		// replays the pop-in from the same start.
		transform.DOScale(0, 0);
		transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
		GetComponent<Image>().DOFade(0, 0);
		GetComponent<Image>().DOFade(0.7f, 0.5f);
	}
	//根据具体的按钮做出改动
	//go 是指点击的哪个按钮，numb值，指控制图片的具体的数值
	public void Click1(GameObject go)
    {
		Transform tr = go.transform;
		//点击1
		if (tr == item_btn1)
		{
			// Bounce example with levelCount 3: from 0 the index goes to 1, then 2, then the step
			// to 3 becomes 1 and flips up1. Going down it reaches 0, then the step to -1 becomes 1
			// and flips back, giving 0, 1, 2, 1, 0, 1, 2. levelCount must be at least 2, or the
			// index passes -1 without flipping.
			if (up1)
			{
			    lock1--;
				if (lock1==-1)
				{
				lock1 = 1;
				up1 = false;
				}
			}
			else
			{
			    lock1++;
				if (lock1==levelCount)
				{
				lock1 = levelCount-2;
				up1 = true;
				}
			}
			changePassWord(go,lock1);
		}
		//点击2
		else if (tr == item_btn2)
		{
			if (up2)
			{
			    lock2--;
				if (lock2==-1)
				{
				lock2 = 1;
				up2 = false;
				}
			}
			else
			{
			    lock2++;
				if (lock2==levelCount)
				{
				lock2 = levelCount-2;
				up2 = true;
				}
			}
			changePassWord(go,lock2);
		}
		//点击3
		else if (tr == item_btn3)
		{
			if (up3)
			{
			    lock3--;
				if (lock3==-1)
				{
				lock3 = 1;
				up3 = false;
				}
			}
			else
			{
			    lock3++;
				if (lock3==levelCount)
				{
				lock3 = levelCount-2;
				up3 = true;
				}
			}
			changePassWord(go,lock3);
		}
		//点击4
		else if (tr == item_btn4)
		{
			if (up4)
			{
			    lock4--;
				if (lock4==-1)
				{
				lock4 = 1;
				up4 = false;
				}
			}
			else
			{
			    lock4++;
				if (lock4==levelCount)
				{
				lock4 = levelCount-2;
				up4 = true;
				}
			}
			changePassWord(go,lock4);
		}
		//点击5
		else if (tr == item_btn5)
		{
			if (up5)
			{
			    lock5--;
				if (lock5==-1)
				{
				lock5 = 1;
				up5 = false;
				}
			}
			else
			{
			    lock5++;
				if (lock5==levelCount)
				{
				lock5 = levelCount-2;
				up5 = true;
				}
			}
			changePassWord(go,lock5);
		}
		
	}
	private void changePassWord(GameObject go,int numb){
		if (isOpen)
		{
			return;
		}
		float target=0;
		// Image index to X position: 0 to 3 select targetPos1 to targetPos4, and any other index
		// leaves target at 0.
		switch (numb)
		{
			case 0:
				target = targetPos1;
				break;
			case 1:
				target = targetPos2;
				break;
			case 2:
				target = targetPos3;
				break;
			case 3:
				target = targetPos4;
				break;
		}
		go.transform.DOLocalMoveX(target,0.3f);
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");

		// Only the first btnCount locks are compared. A btnCount outside 1 to 5 never opens.
		if (btnCount==1)
		{
			
			if (lock1 == ans1)
			{
				onOpen();
				isOpen = true;
			}
		}
		else if (btnCount == 2)
		{		
			if (lock1 == ans1 && lock2 == ans2)
			{
				onOpen();
				isOpen = true;
			}
		}
		else if (btnCount == 3)
		{
		if (lock1 == ans1 && lock2 == ans2 && lock3 == ans3)
			{
			onOpen();
            isOpen = true;
			}
		}
		else if (btnCount ==4)
		{
			if (lock1 ==ans1 && lock2==ans2 && lock3==ans3 && lock4 ==ans4)
			{
				onOpen();
				isOpen = true;
			}

		}
		else if (btnCount == 5)
		{
			if (lock1 ==ans1 && lock2==ans2 && lock3==ans3 && lock4 ==ans4 && lock5 ==ans5)
			{
				onOpen();
				isOpen = true;
			}
		}
	}
	
}
