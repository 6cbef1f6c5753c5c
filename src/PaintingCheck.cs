using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PaintingCheck : baseGuizi {

  bool flag1 = false;
  bool flag2 = false;
  bool flag3 = false;

  public bool isOver;

  string saveCanGetPutOpIndex1 = "nanren";
  string saveCanGetPutOpIndex2 = "nvren";
  string saveCanGetPutOpIndex3 = "mianju";
  private void OnEnable() {
    time = .5f;

    string ib = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex1, LevelInGame, sceneInGame);
    string[] inb = ib.Split(',');
    if (inb[0] == "g1_s4_wuya" && inb[1] == "g1_s4_maBianCao") {
      flag1 = true;
    }
    else {
      flag1 = false;
    }
    print(flag1);


    string isb = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex2, LevelInGame, sceneInGame);
    string[] isnb = isb.Split(',');
    if (isnb[0] == "g1_s4_cross" && isnb[1] == "g1_s4_tooth") {
      flag2 = true;
    }
    else {
      flag2 = false;
    }
    print(flag2);

    string YB = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex3, LevelInGame, sceneInGame);
    string[] YNB = YB.Split(',');
    if (YNB[0] == "g1_s4_cat" && YNB[1] == "g1_s4_eye") {
      flag3 = true;
    }
    else {
      flag3 = false;
    }
    print(flag3);


    if (flag1 && flag2 && flag3) {
      print("全部放置成功");
      if (GetCanOp()) {
        onOpen();
        isOver = true;
      }
    }
    else {
      print("放置Fail");
    }
  }

  float time = 0.5f;
  // Update is called once per frame
  void Update() {
    if (isOver)
      return;

    time -= Time.deltaTime;
    if (time <= 0) {
      OnEnable();
      time = 0.5f;
    }



  }
}
