/*
 * On click, advances the shared BoardSXScript a page. For type 0, pos moves 0 to 1, 1 to 2, 2 to 3
 * or 3 to 4, and the matching PlantCrop method runs. For type 1, SXThucAn1 runs.
 */
using UnityEngine;

public class BtnRightScript : MonoBehaviour {

	void OnMouseDown(){
		MainCameraScript.isBoardSX = false;
		if (BoardSXScript.mBoardSXScript.type == 0) {
			// At pos 4 no branch matches, so 4 is the last page.
			if (BoardSXScript.mBoardSXScript.pos == 0) {		
					BoardSXScript.mBoardSXScript.pos = 1;
					BoardSXScript.mBoardSXScript.PlantCrop1 ();
					print ("vao day 1");				
			}else if (BoardSXScript.mBoardSXScript.pos == 1) {		
					BoardSXScript.mBoardSXScript.pos = 2;
					BoardSXScript.mBoardSXScript.PlantCrop2 ();
					print ("vao day 2");
			}else if (BoardSXScript.mBoardSXScript.pos == 2) {		
					BoardSXScript.mBoardSXScript.pos = 3;
					BoardSXScript.mBoardSXScript.PlantCrop3 ();
					print ("vao day 3");
			}else if (BoardSXScript.mBoardSXScript.pos == 3) {		
					BoardSXScript.mBoardSXScript.pos = 4;
					BoardSXScript.mBoardSXScript.PlantCrop4 ();
					print ("vao day 4");
			}				
		}
		if (BoardSXScript.mBoardSXScript.type == 1) {
			BoardSXScript.mBoardSXScript.SXThucAn1 ();
		}
	}
}
