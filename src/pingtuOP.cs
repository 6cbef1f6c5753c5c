/*
 * Runs a swap puzzle on up to sixteen child tiles named "1" to "16". Each tile holds child images
 * named by piece number, and only one of them is shown at a time. Start turns the comma-separated
 * answer into ansArray, puts every tile on its own piece, hooks the clicks and draws each tile. A
 * first click outlines a tile, and a second click on the same tile deselects it. A click on
 * another tile swaps the two pieces, redraws both tiles and runs check. check compares every
 * tile's piece with ansArray and calls onOpen when all match and GetCanOp allows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class pingtuOP : baseGuizi {



	Transform click_btn;

	bool isOver = false;
	Transform btn1;
	Transform btn2;
	Transform btn3;
	Transform btn4;
	Transform btn5;
	Transform btn6;
	Transform btn7;
	Transform btn8;
	Transform btn9;
	Transform btn10;
	Transform btn11;
	Transform btn12;
	Transform btn13;
	Transform btn14;
	Transform btn15;
	Transform btn16;

	public GameObject seleOBJ;

	/// <summary>
	/// numbN is the piece number now on tile N. GetNumb reads it, SetNumb writes it and initBtnNumb
	/// shows it.
	/// </summary>
	int numb1 ;
	int numb2 ;
	int numb3 ;
	int numb4 ;
	int numb5 ;
	int numb6 ;
	int numb7 ;
	int numb8 ;
	int numb9 ;
	int numb10 ;
	int numb11 ;
	int numb12 ;
	int numb13 ;
	int numb14 ;
	int numb15 ;
	int numb16 ;

	//从左到右从上到下依次为1-16
	//答案
	public string ansStr;


	/// <summary>
	/// Holds sixteen ints in tile order. Start fills it, and check reads it by index 0 to 15.
	/// </summary>
	public ArrayList ansArray = new ArrayList();
	int maxBtn = 16;

	void Start(){

		// int.Parse throws on an empty or non-numeric item, so ansStr must be a plain list such as
		// "1,2,3".
		string[] arr = ansStr.Split (',');
		for (int i = 0; i < maxBtn; i++) {
			if (i < arr.Length) {
				ansArray.Add (int.Parse (arr [i]));
			} else {
				// Entries past the end of ansStr become 0, which check treats as any piece. With
				// "1,2,3", only tiles 1 to 3 are tested.
				ansArray.Add (0);
			}
		}


		// Every tile starts on its own piece. check runs only after a swap, so even an answer in
		// identity order needs at least one move.
		numb1 = 1;
		numb2 = 2;
		numb3 = 3;
		numb4 = 4;
		numb5 = 5;
		numb6 = 6;
		numb7 = 7;
		numb8 = 8;
		numb9 = 9;
		numb10 = 10;
		numb11 = 11;
		numb12 = 12;
		numb13 = 13;
		numb14 = 14;
		numb15 = 15;
		numb16 = 16;

		// Transform.Find returns null for a tile that does not exist, and the tests below hook
		// only the tiles that were found.
		btn1 = transform.Find ("1");
		btn2 = transform.Find ("2");
		btn3 = transform.Find ("3");
		btn4 = transform.Find ("4");
		btn5 = transform.Find ("5");
		btn6 = transform.Find ("6");
		btn7 = transform.Find ("7");
		btn8 = transform.Find ("8");
		btn9 = transform.Find ("9");
		btn10 = transform.Find ("10");
		btn11 = transform.Find ("11");
		btn12 = transform.Find ("12");
		btn13 = transform.Find ("13");
		btn14 = transform.Find ("14");
		btn15 = transform.Find ("15");
		btn16 = transform.Find ("16");
		if (btn1) {
			NewEventInterface.AddOnEvent (btn1, Click);
		}
		if (btn2) {
			NewEventInterface.AddOnEvent (btn2, Click);
		}
		if (btn3) {
			NewEventInterface.AddOnEvent (btn3, Click);
		}
		if (btn4) {
			NewEventInterface.AddOnEvent (btn4, Click);
		}
		if (btn5) {
			NewEventInterface.AddOnEvent (btn5, Click);
		}
		if (btn6) {
			NewEventInterface.AddOnEvent (btn6, Click);
		}
		if (btn7) {
			NewEventInterface.AddOnEvent (btn7, Click);
		}
		if (btn8) {
			NewEventInterface.AddOnEvent (btn8, Click);
		}
		if (btn9) {
			NewEventInterface.AddOnEvent (btn9, Click);
		}
		if (btn10) {
			NewEventInterface.AddOnEvent (btn10, Click);
		}
		if (btn11) {
			NewEventInterface.AddOnEvent (btn11, Click);
		}
		if (btn12) {
			NewEventInterface.AddOnEvent (btn12, Click);
		}
		if (btn13) {
			NewEventInterface.AddOnEvent (btn13, Click);
		}
		if (btn14) {
			NewEventInterface.AddOnEvent (btn14, Click);
		}
		if (btn15) {
			NewEventInterface.AddOnEvent (btn15, Click);
		}
		if (btn16) {
			NewEventInterface.AddOnEvent (btn16, Click);
		}
		// Draws every child. A child whose name is not 1 to 16 only has its images hidden by init.
		for (int i = 0; i < transform.childCount; i++) {
			initBtnNumb (transform.GetChild (i).gameObject);
		}

	}


	/// <summary>
	/// Asks the transform two levels up to run a method named open through SendMessage, which logs
	/// an error if no component there has it.
	/// </summary>
	void OpenBox () {
		transform.parent.parent.SendMessage ("open");
	}




	/// <summary>
	/// Selection is a two-click cycle held in seleOBJ. The same tile again clears it, an empty
	/// selection takes the tile, and any other tile triggers a swap. The click sound plays in every
	/// case until the puzzle is solved; after that clicks do nothing.
	/// </summary>
	public void Click(Transform tr){
		if (isOver) {
			return;
		}
		GameObject btn_go = tr.gameObject;
		audioManager.GetInstance().PlaySoundEffect ("music/btnCommon");
		if (seleOBJ == btn_go) {
			seleOBJ = null;
			hideOutLine (btn_go);
			return;
		}

		if (seleOBJ == null) {
			seleOBJ = btn_go;
			showOutLin (btn_go);
			return;
		}

		// Tile names must parse as 1 to 16. Both pieces are read before either SetNumb call, so
		// neither value is lost. For example, if tile 2 holds 5 and tile 7 holds 2, afterwards
		// tile 2 holds 2 and tile 7 holds 5.
		int seleNumb = GetNumb(int.Parse(seleOBJ.name));
		int clickNumb = GetNumb(int.Parse(btn_go.name));
		SetNumb (seleOBJ,clickNumb);
		SetNumb (btn_go,seleNumb);
		// Redrawing through init also clears the outline on the selected tile, so hideOutLine is
		// not needed here.
		initBtnNumb (btn_go);
		initBtnNumb (seleOBJ);
		seleOBJ = null;

		check ();

	}

	/// <summary>
	/// Names outside "1" to "16" match no case, so the call changes nothing.
	/// </summary>
	void SetNumb(GameObject go,int nmb){
		switch (go.name) {
		case "1":
			numb1 = nmb;
			break;
		case "2":
			numb2 = nmb;
			break;
		case "3":
			numb3 = nmb;
			break;
		case "4":
			numb4 = nmb;
			break;

		case "5":
			numb5 = nmb;
			break;
		case "6":
			numb6 = nmb;
			break;
		case "7":
			numb7 = nmb;
			break;
		case "8":
			numb8 = nmb;
			break;

		case "9":
			numb9 = nmb;
			break;
		case "10":
			numb10 = nmb;
			break;
		case "11":
			numb11 = nmb;
			break;
		case "12":
			numb12 = nmb;
			break;
		case "13":
			numb13 = nmb;
			break;
		case "14":
			numb14 = nmb;
			break;
		case "15":
			numb15 = nmb;
			break;
		case "16":
			numb16 = nmb;
			break;

		}
	}

	/// <summary>
	/// Returns 0 for any number outside 1 to 16.
	/// </summary>
	int GetNumb(int numb){
		switch (numb) {
		case 1:
			return numb1;
		case 2:
			return numb2;
		case 3:
			return numb3;
		case 4:
			return numb4;
		case 5:
			return numb5;
		case 6:
			return numb6;
		case 7:
			return numb7;
		case 8:
			return numb8;
		case 9:
			return numb9;
		case 10:
			return numb10;
		case 11:
			return numb11;
		case 12:
			return numb12;
		case 13:
			return numb13;
		case 14:
			return numb14;
		case 15:
			return numb15;
		case 16:
			return numb16;
		}
		return 0 ;
	}

	/// <summary>
	/// Where an ansArray entry is 0, the test compares a piece with itself, so that tile always
	/// passes. The first mismatch ends the check without calling onOpen.
	/// </summary>
	void check(){

		if (numb1 == ((int)ansArray[0] == 0 ? numb1 : (int)ansArray[0])) {
			if (numb2 == ((int)ansArray[1] == 0 ? numb2 : (int)ansArray[1])) {
				if (numb3 == ((int)ansArray[2] == 0 ? numb3 : (int)ansArray[2])) {
					if (numb4 == ((int)ansArray[3] == 0 ? numb4 : (int)ansArray[3])) {
						if (numb5 == ((int)ansArray[4] == 0 ? numb5 : (int)ansArray[4])) {
							if (numb6 == ((int)ansArray[5] == 0 ? numb6 : (int)ansArray[5])) {
								if (numb7 == ((int)ansArray[6] == 0 ? numb7 : (int)ansArray[6])) {
									if (numb8 == ((int)ansArray[7] == 0 ? numb8 : (int)ansArray[7])) {
										if (numb9 == ((int)ansArray[8] == 0 ? numb9 : (int)ansArray[8])) {
											if (numb10 == ((int)ansArray[9] == 0 ? numb10 : (int)ansArray[9])) {
												if (numb11 == ((int)ansArray[10] == 0 ? numb11 : (int)ansArray[10])) {
													if (numb12 == ((int)ansArray[11] == 0 ? numb12 : (int)ansArray[11])) {
														if (numb13 == ((int)ansArray[12] == 0 ? numb13 : (int)ansArray[12])) {
															if (numb14 == ((int)ansArray[13] == 0 ? numb14 : (int)ansArray[13])) {
																if (numb15 == ((int)ansArray[14] == 0 ? numb15 : (int)ansArray[14])) {
																	if (numb16 == ((int)ansArray[15] == 0 ? numb16 : (int)ansArray[15])) {
																		if (GetCanOp()) {
																			onOpen ();
																			isOver = true;
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}






	/// <summary>
	/// Turns the outline off and also sets each child Image's material to null.
	/// </summary>
	void hideOutLine(GameObject go){
		for (int i = 0; i < go.transform.childCount; i++) {
			go.transform.GetChild (i).GetComponent<_2dxFX_Outline> ().enabled = false;
			go.transform.GetChild (i).GetComponent<Image> ().material = null;
		}
	}


	/// <summary>
	/// Every child needs both a _2dxFX_Outline and an Image component, otherwise GetComponent
	/// returns null and these loops throw.
	/// </summary>
	void showOutLin(GameObject go){
		for (int i = 0; i < go.transform.childCount; i++) {
			go.transform.GetChild (i).GetComponent<_2dxFX_Outline> ().enabled = true;
		}
	}

	/// <summary>
	/// Hides all children, then shows the one named after this tile's piece. A tile needs a child
	/// for every piece number it can receive, because a null from Find makes .gameObject throw.
	/// </summary>
	void initBtnNumb(GameObject go){
		init (go);
		switch (go.name) {
		case "1":
			go.transform.Find (numb1 + "").gameObject.SetActive (true);
			break;
		case "2":
			go.transform.Find (numb2 + "").gameObject.SetActive (true);
			break;
		case "3":
			go.transform.Find (numb3 + "").gameObject.SetActive (true);
			break;
		case "4":
			go.transform.Find (numb4 + "").gameObject.SetActive (true);
			break;

		case "5":
			go.transform.Find (numb5 + "").gameObject.SetActive (true);
			break;
		case "6":
			go.transform.Find (numb6 + "").gameObject.SetActive (true);
			break;
		case "7":
			go.transform.Find (numb7 + "").gameObject.SetActive (true);
			break;
		case "8":
			go.transform.Find (numb8 + "").gameObject.SetActive (true);
			break;

		case "9":
			go.transform.Find (numb9 + "").gameObject.SetActive (true);
			break;
		case "10":
			go.transform.Find (numb10 + "").gameObject.SetActive (true);
			break;
		case "11":
			go.transform.Find (numb11 + "").gameObject.SetActive (true);
			break;
		case "12":
			go.transform.Find (numb12 + "").gameObject.SetActive (true);
			break;
		case "13":
			go.transform.Find (numb13 + "").gameObject.SetActive (true);
			break;
		case "14":
			go.transform.Find (numb14 + "").gameObject.SetActive (true);
			break;
		case "15":
			go.transform.Find (numb15 + "").gameObject.SetActive (true);
			break;
		case "16":
			go.transform.Find (numb16 + "").gameObject.SetActive (true);
			break;
		}
	}
	/// <summary>
	/// Leaves every child inactive, with its outline off and no material.
	/// </summary>
	void init(GameObject go){
		for (int i = 0; i < go.transform.childCount; i++) {
			go.transform.GetChild (i).gameObject.SetActive (false);
			go.transform.GetChild (i).GetComponent<_2dxFX_Outline> ().enabled = false;
			go.transform.GetChild (i).GetComponent<Image> ().material = null;
		}
	}
	void Update(){

	}
}
