/*
 * Runs the same sixteen-tile swap puzzle, but tiles 1 to 9 start in a shuffled order. A swap is
 * allowed only between tiles next to each other on a 3 by 3 grid numbered row by row. Start parses
 * the answer, sets the starting pieces, hooks the clicks and draws every tile. Click handles
 * selection, refuses a move that is not adjacent by moving the selection to the new tile, and
 * otherwise swaps, redraws and runs check. check calls onOpen when every tile matches ansArray.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class pingtuOP_1 : baseGuizi {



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

		// int.Parse throws on an empty or non-numeric item, so ansStr must be a plain list of
		// numbers.
		string[] arr = ansStr.Split (',');
		for (int i = 0; i < maxBtn; i++) {
			if (i < arr.Length) {
				ansArray.Add (int.Parse (arr [i]));
			} else {
				// Entries past the end of ansStr become 0, which check treats as any piece. A
				// nine-number answer leaves tiles 10 to 16 untested.
				ansArray.Add (0);
			}
		}


		// Tiles 1 to 9 start on a shuffled order of pieces 1 to 9, while tiles 10 to 16 start on
		// their own pieces.
		numb1 = 9;
		numb2 = 8;
		numb3 = 5;
		numb4 = 4;
		numb5 = 1;
		numb6 = 7;
		numb7 = 6;
		numb8 = 3;
		numb9 = 2;
		//10-16随便了
		numb10 = 10;
		numb11 = 11;
		numb12 = 12;
		numb13 = 13;
		numb14 = 14;
		numb15 = 15;
		numb16 = 16;

		// Transform.Find returns null for a missing tile, and only the tiles that were found get a
		// click handler.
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
		// Draws every child. A child whose name is not 1 to 16 only has its images hidden.
		for (int i = 0; i < transform.childCount; i++) {
			initBtnNumb (transform.GetChild (i).gameObject);
		}

	}


	/// <summary>
	/// Asks the transform two levels up to run a method named open through SendMessage, which logs
	/// an error if nothing there receives it.
	/// </summary>
	void OpenBox () {
		transform.parent.parent.SendMessage ("open");
	}




	/// <summary>
	/// The click sound plays on every click. The same tile again deselects it, and an empty
	/// selection takes the clicked tile.
	/// </summary>
	public void Click(Transform tr){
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

		// From here, two different tiles are chosen, and their names decide whether the move is
		// allowed. Both names must parse as integers.
		int clickTile = int.Parse (btn_go.name);
		int seleTile = int.Parse (seleOBJ.name);

		//是true说明还是在排列成的3*3的正方形中

		if ((clickTile <= 3 && seleTile <= 3) ||
		    (clickTile > 3 && clickTile <= 6 && seleTile > 3 && seleTile <= 6) ||
			(clickTile > 6 && seleTile > 6)  ) {

			// Both tiles are in one row (1-3, 4-6, or any number above 6), so they must be
			// numbered one apart: 2 and 3 swap, but 1 and 3 do not. A refused move does no swap.
			// It outlines the new tile, clears the old outline and makes the new tile the
			// selection.
			if (clickTile+1 != seleTile && clickTile-1 != seleTile) {
				print ("1111----"+clickTile+"--"+seleTile);
				showOutLin (btn_go);
				hideOutLine (seleOBJ);
				seleOBJ = btn_go;
				return;
			}

		} else {
			// Tiles in different rows must be numbered three apart, meaning one directly above the
			// other. So 2 and 5 swap, but 3 and 4 are refused even though they differ by one.
			if (clickTile+3 != seleTile && clickTile-3 != seleTile) {
				print ("222----"+clickTile+"--"+seleTile);
				showOutLin (btn_go);
				hideOutLine (seleOBJ);
				seleOBJ = btn_go;
				return;
			}
		}



		// Both pieces are read before either SetNumb call, so the swap keeps both values. If tile
		// 1 holds 9 and tile 2 holds 8, afterwards tile 1 holds 8 and tile 2 holds 9.
		int seleNumb = GetNumb(int.Parse(seleOBJ.name));
		int clickNumb = GetNumb(int.Parse(btn_go.name));
		SetNumb (seleOBJ,clickNumb);
		SetNumb (btn_go,seleNumb);
		// Redrawing through init also removes the selected tile's outline.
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
	/// passes. The first mismatch stops the check.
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
																		// Calls onOpen directly, with no GetCanOp test, each
																		// time a swap leaves every tile matching.
																		onOpen ();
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


	void showOutLin(GameObject go){
		for (int i = 0; i < go.transform.childCount; i++) {
			go.transform.GetChild (i).GetComponent<_2dxFX_Outline> ().enabled = true;
		}
	}

	/// <summary>
	/// Hides all children, then shows the one named after this tile's piece. A null from Find makes
	/// .gameObject throw, so every piece number a tile can receive needs a matching child.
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
	/// Leaves every child inactive, with its outline off and no material; every child needs both
	/// _2dxFX_Outline and Image components.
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
