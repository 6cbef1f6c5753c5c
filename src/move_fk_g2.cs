/*
 * Sliding-tile puzzle on an xCount by yCount grid, 3 by 3 by default, where the cell holding
 * noneNumb is the empty space. list maps each cell to its tile, and btnList holds the solved
 * row-major order 1..n; tiles under btnRoot and cell positions under posRoot are both found by
 * name. init shuffles list into an even-parity layout and places the tiles. Click1 slides a tile
 * into an adjacent empty cell through move1, which updates list and calls check; check opens the
 * puzzle once list equals btnList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class move_fk_g2 : baseGuizi {
  int[,] btnList;
  int[,] list;

  Transform btnRoot;
  Transform PosRoot;
  bool isOver;
  bool isInit;
  public int noneNumb;
  [Header("xCount --多少行  yCount---每行多少个")]
  public int xCount;
  [Header("xCount --多少行  yCount---每行多少个")]
  public int yCount;

  Vector3 oldPos;

  bool canOP = true;
  // Start is called before the first frame update
  void Start() {
    if (noneNumb == 0) {
      noneNumb = 9;
    }
    if (xCount == 0) {
      xCount = 3;
    }
    if (yCount == 0) {
      yCount = 3;
    }
    btnList = new int[xCount, yCount];
    int cell = 0;
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        cell++;
        btnList[j, k] = cell;

      }
    }
    list = new int[xCount, yCount];
    cell = 0;
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        cell++;
        list[j, k] = cell;

      }
    }
    btnRoot = transform.Find("btnRoot");
    PosRoot = transform.Find("posRoot");
    // posRoot's child named noneNumb is later moved around to mark the empty cell, so its first
    // position is kept here for init to restore.
    oldPos = PosRoot.Find(noneNumb + "").localPosition;
    init();
  }

  private void OnEnable() {
    base.OnEnable();
    // OnEnable runs before Start, which shuffles first; a solved board stays as it is.
    if (isInit && !isOver) {
      init();
    }
  }

  void init() {
    PosRoot.Find(noneNumb + "").localPosition = oldPos;
    ArrayList ar = new ArrayList();
    for (int i = 0; i < xCount * yCount; i++) {
      ar.Add(i + 1);
    }
    ar = RandomSort(ar);
    int count = 0;
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {

        list[j, k] = ((int)ar[count]);
        count++;
      }
    }
    count = 0;
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        count++;
        // The tile in the count-th cell (1-based, row-major) takes the position of posRoot child
        // count. Child noneNumb was restored at the top of init, so reading it here is correct.
        btnRoot.Find(list[j, k] + "").localPosition = PosRoot.Find(count + "").localPosition;
      }
    }
    isInit = true;
    int index = getINdexNumb(noneNumb);
    if (index == -1) {
      return;
    }
    // Moves the empty-cell marker onto the empty cell: if noneNumb sits at list[1, 2] in a 3 by 3
    // grid, index is 5 and the marker takes child 6's position.
    PosRoot.Find(noneNumb + "").localPosition = PosRoot.Find((index + 1) + "").localPosition;
  }

  int getINdexNumb(int numb) {
    int index = 0;
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        if (list[j, k] == numb) {
          print(index);
          return index;
        }

        index++;
      }
    }
    return -1;
  }

  bool isInList(int numb) {
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        if (list[j, k] == numb) {
          return true;
        }
      }
    }
    return false;
  }
  int[] GetIndex(int numb) {
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        if (list[j, k] == numb) {
          return new int[] { j, k };
        }
      }
    }
    print(123123123);
    return null;
  }

  public void Click1(GameObject go) {
    if (isOver || !canOP) {
      return;
    }
    int numb = int.Parse(go.name);
    int[] starPos = GetIndex(numb);
    if (starPos == null) {
      return;
    }

    // Neighbours are tried left, right, up, then down within the grid. Clicking a tile that is not
    // next to the empty cell, or the empty cell itself, does nothing.
    if (starPos[1] - 1 >= 0 && list[starPos[0], starPos[1] - 1] == noneNumb) {

      move1(go.transform, starPos, new int[] { starPos[0], starPos[1] - 1 });
    }

    else if (starPos[1] + 1 < yCount && list[starPos[0], starPos[1] + 1] == noneNumb) {

      move1(go.transform, starPos, new int[] { starPos[0], starPos[1] + 1 });
    }

    else if (starPos[0] - 1 >= 0 && list[starPos[0] - 1, starPos[1]] == noneNumb) {
      move1(go.transform, starPos, new int[] { starPos[0] - 1, starPos[1] });
    }

    else if (starPos[0] + 1 < xCount && list[starPos[0] + 1, starPos[1]] == noneNumb) {
      move1(go.transform, starPos, new int[] { starPos[0] + 1, starPos[1] });
    }


  }

  void move1(Transform tr, int[] star, int[] target) {
    // Input stays blocked until the 0.3 s slide tween is killed, which DOTween also does when the
    // tween completes.
    canOP = false;
    audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
    var pos = tr.localPosition;
    tr.DOLocalMove(PosRoot.Find(list[target[0], target[1]] + "").localPosition, 0.3f).OnKill(() => {
      canOP = true;
    });

    // The marker jumps to the tile's old position and list swaps the two cells before the slide
    // ends, so check sees the new layout at once.
    PosRoot.Find(list[target[0], target[1]] + "").localPosition = pos;
    list[star[0], star[1]] = noneNumb;
    list[target[0], target[1]] = int.Parse(tr.name);
    check();
  }

  void check() {
    for (int j = 0; j < xCount; j++) {
      for (int k = 0; k < yCount; k++) {
        if (list[j, k] != btnList[j, k]) {

          return;
        }
      }
    }
    onOpen();
    isOver = true;
  }
  int GetIndex(int key, ArrayList ar) {
    for (int i = 0; i < ar.Count; i++) {
      if (key == ((int)ar[i])) {
        return i;
      }
    }
    return -1;
  }


  public ArrayList RandomSort(ArrayList array) {
    int count = array.Count;
    List<int> randomList = new List<int>();
    ArrayList newList = new ArrayList();
    System.Random rd = new System.Random();
    int i = 0;
    // Draws random indices and skips repeats until each index has been taken once, which yields a
    // permutation; a rejected result is shuffled again.
    while (randomList.Count < count) {
      int index = rd.Next(0, count);

      if (!randomList.Contains(index)) {
        randomList.Add(index);
        newList.Add(array[index]);
        i++;
      }
    }

    if (canPass(newList)) {
      return newList;
    }
    else {
      return RandomSort(newList);
    }

  }


  /// <summary>
  /// Counts the earlier entries that are smaller than the one at index, ignoring noneNumb; for [3,
  /// 1, 2], the entry 2 at index 2 counts 1.
  /// </summary>
  int GetLessSelfCount(int index, ArrayList newlist) {
    int key = (int)newlist[index];
    if (key == noneNumb) {
      return 0;
    }
    int count = 0;
    for (int j = 0; j < index; j++) {
      if ((int)newlist[j] < key && noneNumb != (int)newlist[j]) {
        count++;
      }
    }
    print("count====" + count);
    return count;
  }

  bool canPass(ArrayList newlist) {
    int count = 0;
    for (int i = 0; i < newlist.Count; i++) {
      count += GetLessSelfCount(i, newlist);
    }
    print("all====" + count);
    // With 8 tiles there are 28 pairs, so an even count of ascending pairs means an even number of
    // inversions, the condition for a 3 by 3 layout to be reachable from the solved one.
    if (count % 2 == 0) {
      return true;
    }
    else {
      return false;
    }
  }

}
