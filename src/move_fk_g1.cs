/*
 * Runs a sliding-tile puzzle on an xCount by yCount grid. list holds the tile number in each cell,
 * btnList holds the solved order 1 to n row by row, and tile noneNumb stands for the empty cell.
 * init lays tiles out from a fixed or random order, and Click1 slides a tile into a neighbouring
 * empty cell through move1. check opens the cabinet once list matches btnList, and the posRoot
 * child named noneNumb always marks where the empty cell is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class move_fk_g1 : baseGuizi                //1----9
{
    //如果关卡乱序开关打开 就会使用这个数组
    //检验位置是否正确
    int[,] btnList;
    //最后的结果
    int[,] list;

    Transform btnRoot;
    Transform PosRoot;

    bool isOver;

    //检测是否需要initRandom
    bool isInit;

    /// <summary>
    /// Home position of the empty cell's marker, read once in Start so every init can put the
    /// marker back before laying tiles out.
    /// </summary>
    Vector3 oldPos = new Vector3();
    //空格方块 默认最后  可通过noneNumb改
    public int noneNumb;

    /// <summary>
    /// False while a slide tween runs, so a second click can't start another move mid-animation.
    /// </summary>
    bool canOP = true;

    //行多少个按钮
    [Header("xCount --多少行  yCount---每行多少个")]
    public int xCount;
    //列相同的多少个按钮
    [Header("xCount --多少行  yCount---每行多少个")]
    public int yCount;

    [Header("如果题目唯一，请设置里面的值")]
    public int[] oneAns;

    void Start()
    {
        // Zero in the inspector means unset, which gives a 3 by 3 grid whose last cell, 9, is
        // empty.
        if (noneNumb == 0) { noneNumb = 9; }
        if (xCount == 0) { xCount = 3; }
        if (yCount == 0) { yCount = 3; }
        //初始化 检验数组
        btnList = new int[xCount, yCount];
        int star = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                star++;
                btnList[i, j] = star;
            }
        }

        //初始化 运行console数组
        list = new int[xCount, yCount];
        star = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                star++;
                list[i, j] = star;
            }
        }

        btnRoot = transform.Find("btnRoot");
        PosRoot = transform.Find("posRoot");

        oldPos = PosRoot.Find(noneNumb + "").localPosition;
        init();
    }
    /// <summary>
    /// Unity calls OnEnable before Start, while list and the roots are still unset; isInit skips
    /// that first call, and every later re-enable reshuffles the board until it is solved.
    /// </summary>
    void OnEnable()
    {
        base.OnEnable();
        if (isInit && !isOver)
        {
            init();
        }
    }
    //位置随机算法
    void init()
    {
        // The marker must be back at its home slot before the loop below reads slot positions;
        // otherwise its slot would hand out a moved position.
        PosRoot.Find(noneNumb + "").localPosition = oldPos;

        //生成随机算法
        ArrayList li = new ArrayList();
        for (int i = 0; i < xCount * yCount; i++)
        {
            li.Add(i + 1);
        }

        //指定数组
        if (oneAns.Length == li.Count) 
        {
            for (int i = 0; i < li.Count; i++)
            {
                li[i] = oneAns[i];
            }
        }
        else //随机数组
        {
            li = RandomSort(li);
        }

        int index = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                list[i, j] = (int)li[index];
                index++;
            }
        }

        index = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                index++;
                // Tile list[i,j] goes to slot index, the 1-based row-major cell number; on 3 by 3,
                // cell [1,2] is slot 6.
                btnRoot.Find(list[i, j] + "").localPosition = PosRoot.Find(index + "").localPosition;
            }
        }
        isInit = true;

        //empty 面板---将他移动到他原来随机的位置
        int noneIndex = getINdexNumb(noneNumb);
        if (noneIndex == -1)
        {
            return;
        }
        // getINdexNumb is 0-based while slot names start at 1, hence the +1: an empty tile in cell
        // [0,1] gives 1, so the marker takes slot 2's position.
        PosRoot.Find(noneNumb + "").localPosition = PosRoot.Find((noneIndex + 1) + "").localPosition;
    }

    //通过数字 获取ArrayList中的下标----------------------
    int GetIndex(int key, ArrayList ar)
    {
        for (int index = 0; index < ar.Count; index++)
        {
            if (key == (int)ar[index])
                return index;
        }
        return -1;
    }

    //通过数字 获取当前位置的下标数字--int[0，2] int[1,0]
    int getINdexNumb(int numb)
    {
        int star = 0;
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] == numb)
                {
                    print(star);
                    return star;
                }
                star++;
            }
        }
        return -1;
    }

    //核对数字是否为空-------------------------------------
    bool isInList(int numb)
    {
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] == numb)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //交换位置--根据数字 获取当前 索引坐标
    int[] GetIndex(int numb)
    {
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] == numb)
                {
                    return new int[2] { i, j };
                }
            }
        }
        print(123123123);
        return null;
    }

    /// <summary>
    /// Tile objects must be named by their number. Neighbours are tried left, right, up, then down,
    /// where i is the row and j the column in it; a tile with no empty neighbour does nothing.
    /// </summary>
    public void Click1(GameObject go)
    {
        if (isOver || !canOP)
        {
            return;
        }
        //获取solid索引
        int solidIndex = int.Parse(go.name);
        int[] starPos = GetIndex(solidIndex);
        if (starPos == null)
        {
            return;
        }

        //交换位置
        //往左移动
        if (starPos[1] - 1 >= 0 && list[starPos[0], starPos[1] - 1] == noneNumb)
        {
            move1(go.transform, starPos, new int[] { starPos[0], starPos[1] - 1 });
        }//往右移动
        else if (starPos[1] + 1 < yCount && list[starPos[0], starPos[1] + 1] == noneNumb)
        {
            move1(go.transform, starPos, new int[] { starPos[0], starPos[1] + 1 });
        }//往上移动
        else if (starPos[0] - 1 >= 0 && list[starPos[0] - 1, starPos[1]] == noneNumb)
        {
            move1(go.transform, starPos, new int[] { starPos[0] - 1, starPos[1] });
        }//往下移动
        else if (starPos[0] + 1 < xCount && list[starPos[0] + 1, starPos[1]] == noneNumb)
        {
            move1(go.transform, starPos, new int[] { starPos[0] + 1, starPos[1] });
        }
    }

    void move1(Transform tr, int[] star, int[] target)
    {
        canOP = false;
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Vector3 pos = tr.localPosition;
        // The marker holds the empty spot, so the tile tweens there and the marker jumps to the
        // tile's old spot; canOP returns when the tween is killed, which DOTween does on
        // completion by default.
        tr.DOLocalMove(PosRoot.Find(list[target[0], target[1]] + "").localPosition, 0.3f).OnKill(() => 
        {
            canOP = true;
        });
        PosRoot.Find(list[target[0], target[1]] + "").localPosition = pos;
        list[star[0], star[1]] = noneNumb;
        list[target[0], target[1]] = int.Parse(tr.name);

        check();
    }
    //检验是否成功
    void check()
    {
        for (int i = 0; i < xCount; i++)
        {
            for (int j = 0; j < yCount; j++)
            {
                if (list[i, j] != btnList[i, j])
                {
                    return;
                }
            }
        }
        onOpen();
        isOver = true;
    }

    //ArrayList随机乱序
    public ArrayList RandomSort(ArrayList array)
    {
        int len = array.Count;
        List<int> usedRandom = new List<int>();
        ArrayList result = new ArrayList();
        System.Random rnd = new System.Random();

        int repeatNum = 0;
        while (usedRandom.Count < len)
        {
            int index = rnd.Next(0, len);
            if (!usedRandom.Contains(index))
            {
                usedRandom.Add(index);
                result.Add(array[index]);
                repeatNum++;
            }
        }
        //再次判断排序是否完成
        if (canPass(result))
        {
            return result;
        }
        //出现不可处理的情况  再次递归随机排序
        return RandomSort(result);
    }
    //get list[x,y] less count
    int GetLessSelfCount(int index, ArrayList newlist)
    {
        int key = (int)newlist[index];
        if(key == noneNumb)
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < index; i++)
        {
            if((int)newlist[i] < key && noneNumb != (int)newlist[i])
            {
                count++;
            }
        }
        print("count====" + count);
        return count;
    }

    /// <summary>
    /// The sum counts ordered pairs. With 8 tiles there are 28 pairs, so its parity equals the
    /// inversion count's, and an even inversion count is the known solvable case for odd-width
    /// grids such as 3 by 3.
    /// </summary>
    bool canPass(ArrayList newlist)
    {
        int allnumb = 0;
        for (int i = 0; i < newlist.Count; i++)
        {
            allnumb += GetLessSelfCount(i, newlist);
        }
        print("all====" + allnumb);
        if (allnumb % 2 == 0)
        {
            return true;
        }
        return false;
    }
}
