/*
 * Runs a 4x4 number-swap puzzle. The public numb list is shuffled, and each button named "1" to
 * "16" shows the child whose name matches its current value. Clicking two different buttons in
 * turn swaps their values. After every swap the values are laid out row by row, and the puzzle
 * opens once every row and column adds up to ansNumb. Button names double as 1-based indexes into
 * numb, so names and list positions must line up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class changePosOP_shudu : baseGuizi
{
	private Transform click_btn;

	private Transform SeleTransform;

	private Transform btnRoot;

	private bool isOver;

	private Transform btn1;

	private Transform btn2;

	private Transform btn3;

	private Transform btn4;

	private Transform btn5;

	private Transform btn6;

	private Transform btn7;

	private Transform btn8;

	private Transform btn9;

	private Transform btn10;

	private Transform btn11;

	private Transform btn12;

	private Transform btn13;

	private Transform btn14;

	private Transform btn15;

	private Transform btn16;

	/// <summary>
	/// Button picked by the first click of a swap; null while nothing is selected.
	/// </summary>
	public GameObject seleOBJ;

	/// <summary>
	/// Sum that every row and every column must reach before check opens the puzzle.
	/// </summary>
	public int ansNumb;

	public List<int> numb = new List<int>();

	/// <summary>
	/// Holds numb's values in their unshuffled order, filled in Start before ListRandom reorders
	/// numb.
	/// </summary>
	private ArrayList numbAns = new ArrayList();

	/// <summary>
	/// Shuffles in place and returns the same list. Each position i is swapped with a random
	/// position from 0 to Count-2, because Next excludes its upper bound; with 16 values the
	/// partner index runs 0 to 14. An empty list comes back untouched.
	/// </summary>
	private List<int> ListRandom(List<int> myList)
	{
		System.Random random = new System.Random();
		List<int> list = new List<int>();
		int other = 0;
		int temp = 0;
		for (int i = 0; i < myList.Count; i++)
		{
			other = random.Next(0, myList.Count - 1);
			if (other != i)
			{
				temp = myList[i];
				myList[i] = myList[other];
				myList[other] = temp;
			}
		}
		return myList;
	}

	private void Start()
	{
		// The copy must be taken first because ListRandom reorders numb itself rather than a new
		// list.
		for (int i = 0; i < numb.Count; i++)
		{
			numbAns.Add(numb[i]);
		}
		numb = ListRandom(numb);
		btnRoot = transform.Find("btn");
		SeleTransform = transform.Find("seleRoot");
		btn1 = btnRoot.Find("1");
		btn2 = btnRoot.Find("2");
		btn3 = btnRoot.Find("3");
		btn4 = btnRoot.Find("4");
		btn5 = btnRoot.Find("5");
		btn6 = btnRoot.Find("6");
		btn7 = btnRoot.Find("7");
		btn8 = btnRoot.Find("8");
		btn9 = btnRoot.Find("9");
		btn10 = btnRoot.Find("10");
		btn11 = btnRoot.Find("11");
		btn12 = btnRoot.Find("12");
		btn13 = btnRoot.Find("13");
		btn14 = btnRoot.Find("14");
		btn15 = btnRoot.Find("15");
		btn16 = btnRoot.Find("16");
		// Only buttons actually found under btn get the Click handler; a missing name is skipped
		// without error.
		if (btn1)
		{
			NewEventInterface.AddOnEvent(btn1, Click);
		}
		if (btn2)
		{
			NewEventInterface.AddOnEvent(btn2, Click);
		}
		if (btn3)
		{
			NewEventInterface.AddOnEvent(btn3, Click);
		}
		if (btn4)
		{
			NewEventInterface.AddOnEvent(btn4, Click);
		}
		if (btn5)
		{
			NewEventInterface.AddOnEvent(btn5, Click);
		}
		if (btn6)
		{
			NewEventInterface.AddOnEvent(btn6, Click);
		}
		if (btn7)
		{
			NewEventInterface.AddOnEvent(btn7, Click);
		}
		if (btn8)
		{
			NewEventInterface.AddOnEvent(btn8, Click);
		}
		if (btn9)
		{
			NewEventInterface.AddOnEvent(btn9, Click);
		}
		if (btn10)
		{
			NewEventInterface.AddOnEvent(btn10, Click);
		}
		if (btn11)
		{
			NewEventInterface.AddOnEvent(btn11, Click);
		}
		if (btn12)
		{
			NewEventInterface.AddOnEvent(btn12, Click);
		}
		if (btn13)
		{
			NewEventInterface.AddOnEvent(btn13, Click);
		}
		if (btn14)
		{
			NewEventInterface.AddOnEvent(btn14, Click);
		}
		if (btn15)
		{
			NewEventInterface.AddOnEvent(btn15, Click);
		}
		if (btn16)
		{
			NewEventInterface.AddOnEvent(btn16, Click);
		}
		// Children are taken by position but initBtnNumb looks values up by name, so the first
		// numb.Count children of btn must be named 1 to numb.Count.
		for (int j = 0; j < numb.Count; j++)
		{
			initBtnNumb(btnRoot.GetChild(j).gameObject);
		}
	}

	/// <summary>
	/// Asks the grandparent object's components to run a method named open via SendMessage.
	/// </summary>
	private void OpenBox()
	{
		transform.parent.parent.SendMessage("open");
	}

	/// <summary>
	/// A first click selects and outlines a button, and clicking the same button again clears the
	/// selection. Clicking another button swaps the two values: buttons 2 and 7 holding 5 and 9 end
	/// up holding 9 and 5. Both are then redrawn and check runs.
	/// </summary>
	public void Click(Transform tr)
	{
		GameObject selectOBJ = tr.gameObject;
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		if (seleOBJ == selectOBJ)
		{
			seleOBJ = null;
			hideOutLine(selectOBJ);
			return;
		}
		if (seleOBJ == null)
		{
			seleOBJ = selectOBJ;
			showOutLin(selectOBJ);
			return;
		}
		int seleNumb = GetNumb(int.Parse(seleOBJ.name));
		int clickNumb = GetNumb(int.Parse(selectOBJ.name));
		SetNumb(seleOBJ, clickNumb);
		SetNumb(selectOBJ, seleNumb);
		// Redrawing through initBtnNumb also hides every outline under seleRoot, so the selection
		// highlight vanishes with the swap.
		initBtnNumb(selectOBJ);
		initBtnNumb(seleOBJ);
		seleOBJ = null;
		check();
	}

	/// <summary>
	/// Names map to 0-based slots: button "5" reads and writes numb[4].
	/// </summary>
	private void SetNumb(GameObject go, int nmb)
	{
		numb[int.Parse(go.name) - 1] = nmb;
	}

	private int GetNumb(int n)
	{
		return numb[n - 1];
	}

	/// <summary>
	/// Fills the grid row by row, and the row counter steps up whenever i reaches the next multiple
	/// of four. So i = 4 lands in row 1, column 0, and i = 15 in row 3, column 3. Cells past
	/// numb.Count stay 0.
	/// </summary>
	private void check()
	{
		int row = 0;
		int[,] grid = new int[4, 4];
		for (int i = 0; i < numb.Count; i++)
		{
			if (i >= (row + 1) * 4)
			{
				row++;
			}
			print(row + "-" + i);
			grid[row, i % 4] = numb[i];
		}
		// Pass j checks row j and column j together and returns at the first sum that differs from
		// ansNumb. Only a grid where all four rows and columns match reaches onOpen, and then only
		// if GetCanOp allows it.
		for (int j = 0; j < grid.GetLength(0); j++)
		{
			int rowSum = 0;
			int columnSum = 0;
			for (int k = 0; k < grid.GetLength(1); k++)
			{
				rowSum += grid[j, k];
				columnSum += grid[k, j];
			}
			if (rowSum != ansNumb || columnSum != ansNumb)
			{
				return;
			}
		}
		if (GetCanOp())
		{
			onOpen();
		}
	}

	/// <summary>
	/// Outline markers under seleRoot carry the same name as their button.
	/// </summary>
	private void hideOutLine(GameObject go)
	{
		SeleTransform.Find(go.name).gameObject.SetActive(false);
	}

	private void showOutLin(GameObject go)
	{
		SeleTransform.Find(go.name).gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides all of the button's children and every outline, then shows the child named after the
	/// button's current value; value 12 activates child "12". Each button needs a child for every
	/// value it can hold.
	/// </summary>
	private void initBtnNumb(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		init(go);
		go.transform.Find(numb[int.Parse(go.name) - 1] + string.Empty).gameObject.SetActive(true);
	}

	private void init(GameObject go)
	{
		for (int i = 0; i < go.transform.childCount; i++)
		{
			go.transform.GetChild(i).gameObject.SetActive(false);
		}
		for (int j = 0; j < SeleTransform.childCount; j++)
		{
			SeleTransform.GetChild(j).gameObject.SetActive(false);
		}
	}

	private void Update()
	{
	}
}
