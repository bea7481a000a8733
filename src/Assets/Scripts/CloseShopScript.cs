/*
 * Turns touch and pointer input on a background object into camera control and popup dismissal.
 * Update checks every frame for a two-finger pinch, which zooms Camera.main by changing its
 * orthographic size, kept between 2 and 5.5. OnDrag pans mCamera within bounds that depend on that
 * size. OnClick closes the open popup boards. The class shares state with the popup scripts only
 * through MainCameraScript's static flags and each board's static instance. isMul is set while a
 * pinch is moving and blocks drag panning until either finger lifts or is canceled.
 */
using UnityEngine;

public class CloseShopScript : MonoBehaviour {
	/// <summary>
	/// Vectors from touch 1 to touch 0, for the previous frame and the current frame; only their
	/// lengths feed the zoom.
	/// </summary>
	private Vector2 prevDist = new Vector2(0,0);
	private Vector2 curDist = new Vector2(0,0);
	private Vector2 midPoint = new Vector2(0,0);
	public GameObject mCamera;
	public  GameObject UIRoot;
	private Vector3 newPos;
	/// <summary>
	/// True once both fingers move together; OnDrag checks it so a pinch never also pans the
	/// camera.
	/// </summary>
	private bool isMul;
	/// <summary>
	/// tl_w and tl_h are the half-width and half-height of the area mCamera may pan in; tl is the
	/// number of drag units per world unit, recomputed on each drag.
	/// </summary>
	private float tl_w;
	private float tl_h;
	private float tl;
	void Update ()
	{
		checkForMultiTouch ();
	}
	private void checkForMultiTouch () {
		if (Input.touchCount == 2) {
			if ((Input.GetTouch(0).phase == TouchPhase.Moved) && (Input.GetTouch(1).phase == TouchPhase.Moved)) {
				isMul = true;
				midPoint = new Vector2((Input.GetTouch(0).position.x + Input.GetTouch(1).position.x) / 2 ,(Input.GetTouch(0).position.y + Input.GetTouch(1).position.y )/2 );
				midPoint = Camera.main.ScreenToWorldPoint(midPoint);
				curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
				// Subtracting each touch's deltaPosition from its position gives where that finger
				// was on the previous frame.
				prevDist = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);
				// Positive when the fingers spread apart, so the size shrinks and the view zooms
				// in; a 40-pixel spread lowers the size by 1.
				var pinchAmount = curDist.magnitude - prevDist.magnitude;
				// The change is applied only while the size is inside the range, and the clamp
				// below pulls back any overshoot: 2.3 minus 0.5 gives 1.8, which is reset to 2.
				if (Camera.main.orthographicSize <= 5.5f && Camera.main.orthographicSize >= 2f) {
					Camera.main.orthographicSize -= pinchAmount / 40;
				}
				if (Camera.main.orthographicSize > 5.5f ) {
						Camera.main.orthographicSize = 5.5f;
				} else if (Camera.main.orthographicSize < 2) {
						Camera.main.orthographicSize = 2f;
				}

			}
		}
		// Runs even when the pinch branch above did not, so lifting or canceling either finger
		// always ends multi-touch mode.
		if (Input.touchCount == 2){
			if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled || Input.GetTouch(1).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Canceled){
				isMul = false;
			}
		}

	}
	/// <summary>
	/// Each popup follows the same toggle: if its flag is set, the popup is hidden and the flag
	/// cleared; otherwise, if the popup is active, only the flag is set. A board that became active
	/// without its flag survives one click and closes on the next.
	/// </summary>
	void OnClick () {

		Vector3 _tt = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (MainCameraScript.isShop && !MainCameraScript.IsFirst) {
			ShopScript.mShop.SetOnBoardOut();
		}
		if (MainCameraScript.isCD) {
			btnCaiDatScript.mCaiDat.SetCaiDat(false);
		}
		if (MainCameraScript.isBoardSX) {
			BoardSXScript.mBoardSXScript.objMayMoc = null;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(false);
			BoardSXScript.mBoardSXScript.oldType = -1;
			MainCameraScript.isBoardSX = false;
		} else {
			if (BoardSXScript.mBoardSXScript != null) {
				if (BoardSXScript.mBoardSXScript.gameObject.activeInHierarchy) {
					MainCameraScript.isBoardSX = true;
				}
			}
		}
		if (MainCameraScript.isBoardTH) {
			BoardTHScript.mBoardTH.gameObject.SetActive(false);
			MainCameraScript.isBoardTH = false;
		} else {
			if (BoardTHScript.mBoardTH != null) {
				if (BoardTHScript.mBoardTH.gameObject.activeInHierarchy) {
					MainCameraScript.isBoardTH = true;
				}
			}
		}
		if (MainCameraScript.isBoardAni) {
			BoardAnimalScript.mBoard.Trans.gameObject.SetActive(false);
			MainCameraScript.isBoardAni = false;
		} else {
			if (BoardAnimalScript.mBoard != null) {
				if (BoardAnimalScript.mBoard.Trans.gameObject.activeInHierarchy) {
					MainCameraScript.isBoardAni = true;
				}
			}
		}
		if (MainCameraScript.isBoardTT) {
			BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			MainCameraScript.isBoardTT = false;
		} else {
			if (BoardTrangTriScript.mBoard != null) {
				if (BoardTrangTriScript.mBoard.gameObject.activeInHierarchy) {
					MainCameraScript.isBoardTT = true;
				}
			}
		}
		if (MainCameraScript.isTimer) {
			TimerScript.mTime.gameObject.SetActive(false);
			MainCameraScript.isTimer = false;
		} else {
			if (TimerScript.mTime != null) {
				if (TimerScript.mTime.gameObject.activeInHierarchy) {
					MainCameraScript.isTimer = true;
				}
			}
		}
	}
    
	void OnDrag(Vector2 delta) {

		// Panning is refused while an item is being added or moved, while clicks are disabled,
		// during a pinch, or while IsFirst is set.
		if (!MainCameraScript.isAddNew &&!MainCameraScript.MoveItem &&MainCameraScript.isClick && !isMul && !MainCameraScript.IsFirst) {
			// Both bounds grow as the view zooms in. A gap of 2 between MainCameraScript._x and
			// the size allows ±3.36 horizontally and ±2 vertically.
			tl_w = 1.68f *(MainCameraScript._x - Camera.main.orthographicSize);
			tl_h = MainCameraScript._x - Camera.main.orthographicSize;
			// A piecewise-linear scale, continuous at each step: size 5.5 gives 34, 5 gives 37, 4
			// gives 47, 3 gives 63, and 2 gives 95. Zooming in therefore slows the pan per unit of
			// drag.
			if (Camera.main.orthographicSize >= 5) {
				tl = 37 - 3*(Camera.main.orthographicSize - 5)/0.5f ;
			}else if (Camera.main.orthographicSize >= 4.5f) {
				tl = 42 - 5*(Camera.main.orthographicSize - 4.5f)/0.5f ;
			}else if (Camera.main.orthographicSize >= 4f) {
				tl = 47 - 5*(Camera.main.orthographicSize - 4f)/0.5f ;
			}else if (Camera.main.orthographicSize >= 3.5f) {
				tl = 53 - 6*(Camera.main.orthographicSize - 3.5f)/0.5f ;
			}else if (Camera.main.orthographicSize >= 3f) {
				tl = 63 - 10*(Camera.main.orthographicSize - 3f)/0.5f ;
			}else if (Camera.main.orthographicSize >= 2.5f) {
				tl = 75 - 12*(Camera.main.orthographicSize - 2.5f)/0.5f ;
			}else if (Camera.main.orthographicSize >= 2f) {
				tl = 95 - 20*(Camera.main.orthographicSize - 2f)/0.5f ;
			}
			// Each axis moves opposite to the drag, and only while it is within bounds; the clamps
			// after this put any overshoot back on the edge.
			if (mCamera.transform.localPosition.x <= tl_w  && mCamera.transform.localPosition.x >= - tl_w) {
				mCamera.transform.localPosition -= new Vector3(delta.x/ tl, 0, 0);
			}
			if (mCamera.transform.localPosition.y <= tl_h && mCamera.transform.localPosition.y >= - tl_h) {
				mCamera.transform.localPosition -= new Vector3(0,  delta.y /tl, 0);
			}
			if (mCamera.transform.localPosition.x > tl_w) {
				mCamera.transform.localPosition = new Vector3(tl_w ,mCamera.transform.localPosition.y   ,mCamera.transform.localPosition.z   );
			} else if (mCamera.transform.localPosition.x < -tl_w) {
				mCamera.transform.localPosition = new Vector3(-tl_w ,mCamera.transform.localPosition.y   ,mCamera.transform.localPosition.z   );
			}
			if (mCamera.transform.localPosition.y > tl_h) {
				mCamera.transform.localPosition = new Vector3(mCamera.transform.localPosition.x ,tl_h   ,mCamera.transform.localPosition.z   );
			} else if (mCamera.transform.localPosition.y < -tl_h) {
				mCamera.transform.localPosition = new Vector3(mCamera.transform.localPosition.x ,-tl_h   ,mCamera.transform.localPosition.z   );
			}
			// Any accepted pan also hides the production, harvest, animal, decoration and
			// pen-removal boards and the timer.
			BoardSXScript.mBoardSXScript.objMayMoc = null;
			BoardSXScript.mBoardSXScript.gameObject.SetActive(false);
			BoardSXScript.mBoardSXScript.oldType = -1;
			BoardTHScript.mBoardTH.gameObject.SetActive(false);
			BoardAnimalScript.mBoard.gameObject.SetActive(false);
			BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			BoardRemoveChuong.mBoard.gameObject.SetActive(false);
			TimerScript.mTime.gameObject.SetActive(false);
		}
	}
}
