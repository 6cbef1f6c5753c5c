/*
 * When enabled, starts one timer through addTimer unless one is pending, and plays music/voideName
 * if hasVoide is set. When that timer fires, it clears the handle and calls OtherCheck if GetCanOp
 * allows.
 */
using UnityEngine;

public class playani : baseGuizi {
	public float time;

	public bool hasVoide;
	public string voideName;
	int timeID;
	void OnEnable(){
		base.OnEnable ();
		if (timeID != 0) {
			return;
		}
		timeID = addTimer (time,0f,0);

		if (hasVoide) {
			audioManager.GetInstance ().PlaySoundEffect ("music/" + voideName);
		}

	}

	public override void onTimer (int timerHandle, int userData)
	{
		if (timerHandle == timeID) {
			timeID = 0;
			if (GetCanOp ()) {
				OtherCheck ();
			}
		}
	}
	void OnDestroy(){
	}
}
