/*
 * Polls three stored placement records until all of them hold the expected items. OnEnable reads
 * each comma-separated record from SQLManager and accepts it when its first two entries match the
 * expected names in that order. When all three pass and GetCanOp() allows it, OnEnable calls
 * onOpen and sets isOver. Update calls OnEnable again each time the 0.5 s timer runs out and stops
 * polling once isOver is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PaintingCheck : baseGuizi {

  bool nanrenOk = false;
  bool nvrenOk = false;
  bool mianjuOk = false;

  public bool isOver;

  string saveCanGetPutOpIndex1 = "nanren";
  string saveCanGetPutOpIndex2 = "nvren";
  string saveCanGetPutOpIndex3 = "mianju";
  private void OnEnable() {
    time = .5f;

    string[] nanren = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex1, LevelInGame, sceneInGame).Split(',');
    if (nanren[0] == "g1_s4_wuya" && nanren[1] == "g1_s4_maBianCao") {
      nanrenOk = true;
    }
    else {
      nanrenOk = false;
    }
    print(nanrenOk);


    string[] nvren = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex2, LevelInGame, sceneInGame).Split(',');
    if (nvren[0] == "g1_s4_cross" && nvren[1] == "g1_s4_tooth") {
      nvrenOk = true;
    }
    else {
      nvrenOk = false;
    }
    print(nvrenOk);

    string[] mianju = SQLManager.GetInstance().GetPutItemState_canGet(saveCanGetPutOpIndex3, LevelInGame, sceneInGame).Split(',');
    if (mianju[0] == "g1_s4_cat" && mianju[1] == "g1_s4_eye") {
      mianjuOk = true;
    }
    else {
      mianjuOk = false;
    }
    print(mianjuOk);


    if (nanrenOk && nvrenOk && mianjuOk) {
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
    // At 60 frames per second this check runs again about every 30 frames.
    if (time <= 0) {
      OnEnable();
      time = 0.5f;
    }



  }
}
