/*
 * Lets the player drag and drop placeable items (machines, soil, cotes, animals, decorations,
 * stores) and decides what happens when an item is dropped. Start picks the object that moves: the
 * collider's parent when it is tagged "bottom", otherwise itself. It also sets that object's z
 * from its y. The trigger callbacks keep isVaCham up to date while footprints overlap. OnMouseDown
 * or setClick records the grab point. OnMouseDrag moves the item by the mouse delta and pans the
 * camera. OnMouseUp then confirms, reverts or destroys the item, or passes the release on as a
 * click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChuongScript : MonoBehaviour {

	/// <summary>
	/// Mouse world point from the previous drag event; each drag moves the item by the difference
	/// from this point.
	/// </summary>
	Vector3 oldPos;
	Vector3 newPos;
	/// <summary>
	/// Position of the parent when it was grabbed; an overlapping move snaps back to it on release.
	/// </summary>
	Vector3 parPos;
	Vector3 parScale;

	public GameObject[] ListChild;
	/// <summary>
	/// True while the footprint overlaps a blocking footprint, or while an animal is over its
	/// matching cote. It decides the outcome on release.
	/// </summary>
	bool isVaCham = false;
	bool isVaChamRo = false;
	float widthkc;
	float heightkc;
	string nameLayer;
	int order;
	/// <summary>
	/// True for an item just added from the shop. OnMouseUp and the *Up methods clear it, so later
	/// releases count as moves or clicks.
	/// </summary>
	public bool isAddNew = true;
	/// <summary>
	/// The object that is actually moved, layered and destroyed; all placement logic acts on it,
	/// not on this collider.
	/// </summary>
	GameObject parent;
	Transform _transform;
	/// <summary>
	/// Cote most recently overlapped by an animal with a matching ID; OnMouseUp adds the animal to
	/// it.
	/// </summary>
	Collider2D colObj;

	/// <summary>
	/// Camera pan limits, recomputed at the start of every drag event.
	/// </summary>
	float tl_w;
	float tl_h;

	void Awake()
	{
		_transform = transform;
	}

	/// <summary>
	/// New items start at z = -6. Placed items get z = y / MainCameraScript._x, so depth follows
	/// height; for example, with _x = 10, y = 3 gives z = 0.3.
	/// </summary>
	void Start() {
		float z = -6;
		if (gameObject.tag == "bottom") {
			parent = _transform.parent.gameObject;
		} else {
			parent = gameObject;
		}
		if (!isAddNew) {
			z = parent.transform.position.y/MainCameraScript._x;
		} else {
			transform.position += new Vector3(0,0,2);
		}
		// Adding the difference sets the parent's z to exactly z and leaves x and y unchanged.
		parent.transform.position += new Vector3(0,0,z - parent.transform.position.z);
	}

	/// <summary>
	/// Clears the overlap flag on leaving a blocking footprint. OnTriggerStay2D sets it again on
	/// every physics step, so leaving one of two overlapped blockers clears it only briefly.
	/// </summary>
	void OnTriggerExit2D(Collider2D col)
	{
		
		if(col.tag == "bottom" || col.tag == "soil") {
			if(gameObject != col && col.tag != "cote" && gameObject.tag != "animal") {
				isVaCham = false;
			}
		} 
		if(parent.tag == "animal") {
			if(gameObject != col && col.tag == "cote" && gameObject.GetComponent<AnimalScript>().ID == col.GetComponent<AnimalCoteScript>().ID) {
				isVaCham = false;
			}
		}
	}

	void OnTriggerStay2D(Collider2D col) {
		if(col.tag == "bottom" || col.tag == "soil") {
			// The animal tag check stops animals from being blocked by bottom or soil footprints;
			// for them only a cote counts.
			if(gameObject != col && col.tag != "cote" && gameObject.tag != "animal") {
				isVaCham = true;
			}
		} 
		if(parent.gameObject.tag == "animal") {
			// Only a cote whose ID equals the animal's ID counts; colObj remembers that cote for
			// the drop.
			if(gameObject != col && col.tag == "cote" && gameObject.GetComponent<AnimalScript>().ID == col.GetComponent<AnimalCoteScript>().ID) {
				isVaCham = true;
				colObj = col;
			}
		}
	}

	/// <summary>
	/// Does the same preparation as OnMouseDown, but without checking MainCameraScript.isClick or
	/// setting MoveItem.
	/// </summary>
	public void setClick() {
		if(isAddNew || MainCameraScript.isMove) {
			parPos = parent.transform.position;
			parScale = parent.transform.localScale;
			if(parent.GetComponent<Renderer>() != null) {
				// Only the parent and its direct children switch to the Default layer while
				// dragged; OnMouseUp puts them back on background.
				parent.GetComponent<Renderer>().sortingLayerName = "Default";
			}
			foreach (Transform child in parent.transform) {
				if(child.GetComponent<Renderer>() != null) {
					child.GetComponent<Renderer>().sortingLayerName = "Default";
				}
			}
		}
		oldPos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
	}

	void OnMouseDown() {
		// Ignored unless MainCameraScript.isClick is set, so a press that is blocked leaves no
		// grab point or saved position.
		if(MainCameraScript.isClick) {
			if(isAddNew || MainCameraScript.isMove) {
				// Stays raised until OnMouseUp clears it.
				MainCameraScript.MoveItem = true;
				parPos = parent.transform.position;
				parScale = parent.transform.localScale;
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "Default";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "Default";
					}
				}
			}
			// Taken even for a plain click, so it is the starting point for the drag delta.
			oldPos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
		}
	}

	/// <summary>
	/// Runs on every release, plain clicks included. It first recomputes z from the final y so
	/// depth matches the new position, then dispatches on the parent's tag.
	/// </summary>
	void OnMouseUp() {
		float z = parent.transform.position.y/MainCameraScript._x;
		parent.transform.position += new Vector3(0,0,z - parent.transform.position.z);
		MainCameraScript.MoveItem = false;
		// Most cases follow one pattern. When adding or moving: no overlap confirms a new item
		// through setAdd, and a moved item just stays. Overlap while moving snaps back to parPos;
		// overlap while only adding destroys the item. Otherwise the release counts as a click.
		// For example, a new machine dropped on soil, with isMove false, is destroyed.
		switch(parent.tag) {
		case "xebaprang":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<MaySXBapRangScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<MaySXBapRangScript>().Click();
			}
			break;
		case "maylamduong":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<MaySXDuong>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<MaySXDuong>().Click();
			}
			break;
		case "maydet":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<MaySXAoLenScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<MaySXAoLenScript>().Click();
			}
			break;
		case "maytronTA":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew) {
						// During first play, the tutorial arrow is shown just above a newly placed
						// mixer.
						if(MainCameraScript.IsFirst) {
							ArrowScript.mArrow.gameObject.SetActive(true);
							ArrowScript.mArrow.SetPos(parent.transform.position + new Vector3(0,0.74f,0));

						}
						parent.GetComponent<MayTronTAScript>().setAdd();
					}
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
					// If the tutorial mixer is dropped on a blocker and destroyed, the arrow is
					// re-pointed through setPos(3).
					if(MainCameraScript.IsFirst && MainCameraScript.HDShop) {
						ArrowScript.mArrow.gameObject.SetActive(true);
						ArrowScript.mArrow.setPos(3);
					}
				}
			} else {
				parent.GetComponent<MayTronTAScript>().Click();
			}
			break;
		case "lobanhmi":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<MaySXBanhMyScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<MaySXBanhMyScript>().Click();
			}
			break;
		case "lonuongbanh":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<MaySXBanhNgotScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<MaySXBanhNgotScript>().Click();
			}
			break;
		case "maylambo":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<MaySXBoScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<MaySXBoScript>().Click();
			}
			break;
		case "soil":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<DatScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<DatScript>().Click();
			}
			break;
		case "cote":
			if(isAddNew || MainCameraScript.isMove) {
				if(parent.GetComponent<Renderer>() != null) {
					parent.GetComponent<Renderer>().sortingLayerName = "background";
				}
				foreach (Transform child in parent.transform) {
					if(child.GetComponent<Renderer>() != null) {
						child.GetComponent<Renderer>().sortingLayerName = "background";
					}
				}
				if(!isVaCham) {
					if(isAddNew)
						parent.GetComponent<AnimalCoteScript>().setAdd();
				} else if(MainCameraScript.isMove) {
					parent.transform.position = parPos;
				} else {
					Destroy(parent);
				}
			} else {
				parent.GetComponent<AnimalCoteScript>().Click();
			}
			break;
		case "animal":
			// Animals are always destroyed on release when added or moved. Over a matching cote,
			// that cote's addAni runs first.
			if(isAddNew || MainCameraScript.isMove) {
				if(isVaCham) {
					colObj.GetComponent<AnimalCoteScript>().addAni();
					Destroy(parent);
				} else {
					Destroy(parent);
				}
			} 
			break;
		case "caylaunam":
			// These helpers clear isAddNew themselves, so the EndOut check after the switch is not
			// reached a second time.
			CayLauNamUp();
			break;
		case "trangtri":
			TrangTriUp();
			break;
		case "khothucpham":
			// KhoUp clears isAddNew without calling EndOut, so for storage tags
			// ShopScript.mShop.EndOut never runs.
			KhoUp();
			break;
		case "kholuongthuc":
			KhoUp();
			break;
		default:
			break;
		}
		// Calls ShopScript.mShop.EndOut only after an item newly added from the shop has been
		// dropped.
		if(isAddNew) {
			ShopScript.mShop.EndOut();
		}
		MainCameraScript.isAddNew = false;
		isAddNew = false;
	}

	/// <summary>
	/// Same drop pattern as the switch cases. Destroying an overlapping new decoration also hides
	/// the decoration board.
	/// </summary>
	public void TrangTriUp() {
		if(isAddNew || MainCameraScript.isMove) {
			if(parent.GetComponent<Renderer>() != null) {
				parent.GetComponent<Renderer>().sortingLayerName = "background";
			}
			foreach (Transform child in parent.transform) {
				if(child.GetComponent<Renderer>() != null) {
					child.GetComponent<Renderer>().sortingLayerName = "background";
				}
			}
			if(!isVaCham) {
				if(isAddNew)
					parent.GetComponent<ItemTrangTriScript>().setAdd();
			} else if(MainCameraScript.isMove) {
				parent.transform.position = parPos;
			} else {
				Destroy(parent);
				BoardTrangTriScript.mBoard.gameObject.SetActive(false);
			}
		}
		if(isAddNew) {
			ShopScript.mShop.EndOut();
		}
		MainCameraScript.isAddNew = false;
		isAddNew = false;
	}

	/// <summary>
	/// Flips the parent horizontally, only while isVaCham is true. An x scale of 1 becomes -1; any
	/// other value, for example -1 or 2, becomes 1.
	/// </summary>
	public void TrangTriRota() {
		if(isVaCham) {
			if(parent.transform.localScale.x == 1) {
				parent.transform.localScale = new Vector3(-1,parent.transform.localScale.y,parent.transform.localScale.z);
			} else {
				parent.transform.localScale = new Vector3(1,parent.transform.localScale.y,parent.transform.localScale.z);
			}
		}
	}

	/// <summary>
	/// Same drop pattern, with no click branch: a release that is neither adding nor moving does
	/// nothing here.
	/// </summary>
	public void CayLauNamUp() {
		if(isAddNew || MainCameraScript.isMove) {
			if(parent.GetComponent<Renderer>() != null) {
				parent.GetComponent<Renderer>().sortingLayerName = "background";
			}
			foreach (Transform child in parent.transform) {
				if(child.GetComponent<Renderer>() != null) {
					child.GetComponent<Renderer>().sortingLayerName = "background";
				}
			}
			if(!isVaCham) {
				if(isAddNew)
					parent.GetComponent<CayLauNamScript>().setAdd();
			} else if(MainCameraScript.isMove) {
				parent.transform.position = parPos;
			} else {
				Destroy(parent);
			}
		}
		if(isAddNew) {
			ShopScript.mShop.EndOut();
		}
		MainCameraScript.isAddNew = false;
		isAddNew = false;
	}

	/// <summary>
	/// Storage items are never destroyed or confirmed with setAdd; they only snap back when a move
	/// ends on a blocker. The parent's Renderer is used without a null check, so the parent must
	/// have one.
	/// </summary>
	public void KhoUp() {
		if(isAddNew || MainCameraScript.isMove) {
			parent.GetComponent<Renderer>().sortingLayerName = "background";
			foreach (Transform child in parent.transform) {
				if(child.GetComponent<Renderer>() != null) {
					child.GetComponent<Renderer>().sortingLayerName = "background";
				}
			}
			if(isVaCham && MainCameraScript.isMove) {
				parent.transform.position = parPos;
			}
		}
		MainCameraScript.isAddNew = false;
		isAddNew = false;
	}




	void OnMouseDrag() {
		// Pan limits shrink as orthographicSize approaches _x. For example, _x = 5 and size 3 give
		// tl_h = 2 and tl_w = 3.36.
		tl_w = 1.68f*(MainCameraScript._x - Camera.main.orthographicSize);
		tl_h = (MainCameraScript._x - Camera.main.orthographicSize);
		if(MainCameraScript.isMove || isAddNew) {
			// Starting a drag hides the tutorial arrow.
			ArrowScript.mArrow.gameObject.SetActive(false);
			newPos = Camera.main.ScreenToWorldPoint (Input.mousePosition ); 
			// Moving by the delta keeps the grab offset; oldPos must already be set by OnMouseDown
			// or setClick.
			parent.transform.localPosition += (newPos - oldPos);
			oldPos = newPos;

			float camVerticalMovementRange = Camera.main.orthographicSize;
			// Half the visible height times the aspect ratio gives half the visible width.
			float camHorizontalMovementRange = camVerticalMovementRange * Camera.main.aspect;
			// The else-if chain pans at most one direction per event, checking left, right, bottom
			// and top in that order. Each pan moves the camera 0.05 and is clamped to ±tl_w or
			// ±tl_h.
			if(parent.transform.localPosition.x-widthkc < Camera.main.transform.localPosition.x - camHorizontalMovementRange){
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x-0.05f,Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); 
				if(Camera.main.transform.localPosition.x < -tl_w) {
					Camera.main.transform.localPosition = new Vector3 (-tl_w,Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); 
				}
			} else if(parent.transform.localPosition.x+widthkc > Camera.main.transform.localPosition.x + camHorizontalMovementRange) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x+0.05f,Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); 
				if(Camera.main.transform.localPosition.x > tl_w) {
					Camera.main.transform.localPosition = new Vector3 (tl_w,Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); 
				}
			} else if(parent.transform.localPosition.y < Camera.main.transform.localPosition.y - camVerticalMovementRange) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y-0.05f, Camera.main.transform.localPosition.z); 
				if(Camera.main.transform.localPosition.y < -tl_h) {
					Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x,-tl_h, Camera.main.transform.localPosition.z); 
				}
			} else if(parent.transform.localPosition.y + 2*heightkc > Camera.main.transform.localPosition.y + camVerticalMovementRange) {
				Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x,Camera.main.transform.localPosition.y+0.05f, Camera.main.transform.localPosition.z); 
				if(Camera.main.transform.localPosition.y > tl_h) {
					Camera.main.transform.localPosition = new Vector3 (Camera.main.transform.localPosition.x,tl_h, Camera.main.transform.localPosition.z); 
				}
			}

		}

	}

}
