/*
 * On click, steps the shared BoardSXScript back a page: for type 0 it picks a PlantCrop method by
 * pos, and for type 1 it calls SXThucAn.
 */
using UnityEngine;

public class BtnLeftScript : MonoBehaviour {

	void OnMouseDown(){
		MainCameraScript.isBoardSX = false;
		if (BoardSXScript.mBoardSXScript.type == 0) {
			if(BoardSXScript.mBoardSXScript.pos == 2){
				BoardSXScript.mBoardSXScript.pos = 1;
				BoardSXScript.mBoardSXScript.PlantCrop1();
			}
			else if(BoardSXScript.mBoardSXScript.pos == 3){
				BoardSXScript.mBoardSXScript.PlantCrop2();
			}
			else if(BoardSXScript.mBoardSXScript.pos == 4){
				BoardSXScript.mBoardSXScript.PlantCrop3();
			}
			else{
				// Any pos other than 2, 3 or 4 falls back to page 0.
				BoardSXScript.mBoardSXScript.pos=0;
				BoardSXScript.mBoardSXScript.PlantCrop();
			}
		}
		if (BoardSXScript.mBoardSXScript.type == 1) {
			BoardSXScript.mBoardSXScript.SXThucAn ();
		}
	}
}
