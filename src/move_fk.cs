/*
 * Runs a 3x3 sliding tile puzzle in which value 9 is the empty cell. list holds the current layout
 * in row-major order and btnList the solved one. Children of "btnRoot" are tiles named by their
 * value, and children of "posRoot" are slots named 1 to 9. Slot "9" doubles as a marker that
 * always sits on the empty cell: init puts it there after shuffling, and move1 swaps it with each
 * moved tile. After every move, check compares list with btnList and calls onOpen on a match.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;


public class move_fk : baseGuizi {

	/// <summary>
	/// Solved layout. check compares list against it cell by cell.
	/// </summary>
	int[,] btnList; 
	int[,] list;
    


	Transform btnRoot;
	Transform PosRoot;
	bool isOver=false;
	bool isInit=false;
	/// <summary>
	/// False while a slide tween runs, so a second click can't start another move mid-animation.
	/// </summary>
	bool canOP=true;
	/// <summary>
	/// Original position of slot "9". It is restored before each shuffle so that slot positions are
	/// correct when the tiles are placed.
	/// </summary>
	Vector3 oldPos;
	void Start () 
    {
        btnList = new int[3, 3]{
        {1,2,3 }, 
        {4,5,6 }, 
        {7,8,9 },
        };

        list = new int[3, 3] { 
            { 1,2, 3 }, 
            { 4, 5,6 }, 
            { 7,8,9 },
        };

        btnRoot = transform.Find("btnRoot");
		PosRoot=transform.Find("posRoot");
		oldPos=PosRoot.Find("9").localPosition;
		init();

	}

	void OnEnable () {
		
		base.OnEnable();
		// OnEnable runs before Start, and Start already shuffles once, so the first enable skips
		// init until isInit is set; a solved board stays as it is.
		if(isInit && !isOver){
			init();
		}
	}
	void init()
    {
		PosRoot.Find("9").localPosition = oldPos;
        ArrayList a = new ArrayList();
		for (int i = 0; i < 9; i++)
		{
			a.Add(i+1);
		}
		a=RandomSort(a);
		// Slides keep the parity of the tiles' order: only an even count of out-of-order tile pairs
		// (9, the empty cell, left out) can reach 1..8, so an odd count swaps tiles 1 and 2.
		int n = 0;
		for (int i = 0; i < 9; i++)
		{
			for (int j = i + 1; j < 9; j++)
			{
				if ((int)a[i] != 9 && (int)a[i] > (int)a[j])
				{
					n++;
				}
			}
		}
		if (n % 2 == 1)
		{
			int one = GetIndex(1, a);
			a[GetIndex(2, a)] = 1;
			a[one] = 2;
		}
		//数值随机排布
		for (int i = 0; i < 3; i++)
        {
			for (int j = 0; j < 3; j++)
			{
				// Row-major fill: shuffled item k lands in row k/3, column k%3.
				list[i, j] = (int)a[i * 3 + j];
				
				
			}
		}
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				print(list[i, j]);
				// Places the tile with value list[i,j] at slot i*3+j+1. For example, list[1,0] = 7
				// puts tile "7" at slot "4".
				btnRoot.Find(list[i, j] + "").localPosition = PosRoot.Find((i * 3 + j + 1)+"").localPosition;
			}
		}
		isInit = true;
		int emptyIndex = this.getINdexNumb(9);
        if (emptyIndex==-1)
        {
			return;
        }
		// Example: 9 at row 1, column 2 gives emptyIndex 5, so the marker moves onto slot "6".
		Transform target = PosRoot.Find((emptyIndex + 1) + "");
		PosRoot.Find("9").localPosition = target.localPosition;

	}

	//根据值获取下标
	int getINdexNumb(int numb)
    {
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (list[i, j] == numb)
				{
					return (i * 3 + j);
				}
			}
		}
		return -1;
    }

	//判断值是否在list中
	bool isInList(int numb)
    {
		for (int i = 0; i<3; i++)
        {
			for (int j=0; j<3 ; j++)
            {
				if (list[i,j]==numb)
                {
					return true;
                }
            }
        }
		return false;
	}

	//按照值，返回存有该数值的下标，不存在的返回null
	int[] GetIndex(int numb) {
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (list[i, j] == numb)
				{
					return new int[] {i,j};
				}
			}
		}
		print(123123123);
		return null;
	}


	/// <summary>
	/// The clicked tile's name is parsed as its value. Neighbours are tried left, right, up, then
	/// down. Only one cell holds 9, so at most one branch moves, and a tile not next to the empty
	/// cell does nothing.
	/// </summary>
	public void Click1(GameObject go)
    {
		if (isOver || !canOP)
		{
			return;
		}
		int numb = int.Parse(go.name);
		//获取数值在Li中存储的下标
		int [] arr=GetIndex(numb);
		if (arr==null)
        {
			return;
        }
        //如果周围有9
		if (arr[1]-1 >=0 && list[arr[0], arr[1]-1]==9)
        {
			move1(go.transform, arr, new int[2] { arr[0], arr[1] - 1 });
        }
		else if (arr[1] + 1 < 3 && list[arr[0], arr[1] + 1] == 9)
		{
			move1(go.transform, arr, new int[2] { arr[0], arr[1] + 1 });
		}
		else if (arr[0] -1 >= 0 && list[arr[0] - 1, arr[1]] == 9)
		{
			move1(go.transform, arr, new int[2] { arr[0] - 1, arr[1] });
		}
		else if (arr[0] + 1 < 3 && list[arr[0] + 1, arr[1]] == 9)
		{
			move1(go.transform, arr, new int[2] { arr[0] + 1, arr[1] });
		}
    }
	void move1(Transform tr, int[] star,int [] target)
    {
		canOP = false;
		audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
		Vector3 oldPos = tr.localPosition;
		// The target is read from list[target], which is 9, so the tile slides to the marker
		// before the marker takes the tile's old position. Swapping these two lines would send the
		// tile to its own position.
		tr.DOLocalMove(PosRoot.Find(list[target[0], target[1]] + "").localPosition, 0.3f).OnKill(() =>
		{
			canOP = true;
		});
		PosRoot.Find(list[target[0], target[1]] + "").localPosition = oldPos;
        // The layout array then mirrors the swap: the old cell becomes empty and the target cell
        // gets the tile's value.
        list[star[0], star[1]] = 9;
		list[target[0], target[1]] = int.Parse(tr.name);
		//做完了需要检测是否成功
		check();
    }
   //检测是否成功
   void check() {
		for (int i = 0; i < 3; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (list[i, j] != btnList[i,j])
				{
					return;
				}
			}
		}
		//通过
		onOpen();
		isOver = true;
	}

	//根据值，在数组中找到下标
	int GetIndex(int key,ArrayList ar) {
        for (int i=0; i<ar.Count; i++)
        {
            if (key == (int)ar[i])
            {
				return i;
            }
        }
		return -1;
    }
   


	// Update is called once per frame
	void Update () {
	
	}

	//数组打乱
	public ArrayList RandomSort(ArrayList array)
    {
		//记录数组长度
		int len = array.Count;
		//用list存储随机数
		List<int> list = new List<int>();
		//存储打乱后的数组
		ArrayList ar = new ArrayList();
		
		// A new System.Random is made on every call. The loop draws indices from 0 to len-1 and
		// keeps only unused ones until all len are taken, which yields a random permutation.
		System.Random rd = new System.Random();
		int index = 0;
		while (list.Count<len)
        {
			int nextNumber = rd.Next(0, len);
            if (!list.Contains(nextNumber))
            {
				//保存随机序列
				list.Add(nextNumber);
				ar.Add(array[nextNumber]);
				index++;
            }
        }
		return ar;
		





	}
}
