/*
 * Drives a calculator-style keypad: the name of each pressed button's GameObject is appended to
 * the entry shown in the "InputText" Text. Once the entry is as long as Answerstr, it is compared.
 * A match with GetCanOp permission opens and freezes the keypad; anything else clears it. The
 * "ReSetBtn" child and every enable also clear the entry.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Random = UnityEngine.Random;

public class jisuanqiPassWord : baseGuizi {

	string nextNumb;
	int index = 0;
	string cur_numb;
	string[] st;
	Text showText;
	Transform ReSetBtn;

	bool isOver=false;
	// Use this for initialization
    public string Answerstr;
	void Start () {
		ReSetBtn = transform.Find("ReSetBtn");
		NewEventInterface.AddOnEvent(ReSetBtn, Click);
	}
	void Click(Transform tr)
    {
		if (isOver)
		{
			return;
		}
		init();
    }
	void init()
    {
		//初始化输入框的值为空
		cur_numb = string.Empty;
		if (showText == null)
		{
			showText = transform.Find("InputText").GetComponent<Text>();
		}
		addNumb(string.Empty);
	}

	void OnEnable () {
	
		init();
	}
	
	void addNumb(string numb)
    {
		cur_numb = this.cur_numb + numb;
		this.showText.text = cur_numb;
    }
	public void Click1(GameObject go)
	{
		if (isOver)
		{
			return;
		}
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		addNumb(go.name);
		check();
	}
	/// <summary>
	/// Example: with Answerstr "315", pressing 3, 1, 6 gives "316" at length 3, which fails and
	/// clears. No comparison happens before the entry reaches that length.
	/// </summary>
	void check() {
        if (cur_numb.Length>= Answerstr.Length)
        {
			if (cur_numb == Answerstr && GetCanOp())
			{
				onOpen();
				isOver = true;
			}
            else
            {
				init();
            }
        }
	}
}
