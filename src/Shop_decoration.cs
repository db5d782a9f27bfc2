/*
 * Scrolls the decoration list: Update follows the mouse wheel and the drag handlers follow pointer
 * drags, and both move a Scrollbar whose value sets the list's Y position. Scrollable starts true
 * and nothing here clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop_decoration : MonoBehaviour,  IBeginDragHandler, IDragHandler, IEndDragHandler {
	public GameObject Scrollbar;
	private float MyPositionX;
	private float MyPositionY=106;
	private bool Scrollable = true;
	private float DragFromY;
	
	private float scroll;
	// Update is called once per frame
	void Update () {
		if (Scrollable == false)
			return;
		// GetAxis gives this frame's wheel delta, zero when idle, and the list is repositioned
		// every frame either way.
		scroll = Input.GetAxis("Mouse ScrollWheel");
		
		if(scroll>0){//up
			Scrollbar.GetComponent<Scrollbar>().value-=scroll;
		}
		else if (scroll<0){//down
			Scrollbar.GetComponent<Scrollbar>().value-=scroll;
		}
		this.transform.position = new Vector3(MyPositionX, MyPositionY+Scrollbar.GetComponent<Scrollbar>().value*(this.gameObject.GetComponent<RectTransform>().sizeDelta.y-245),90);
	}
	public void OnBeginDrag(PointerEventData eventData){
		DragFromY = eventData.position.y;
	}
	public void OnDrag(PointerEventData eventData){
		Scrollbar.GetComponent<Scrollbar>().value -= (DragFromY - eventData.position.y) / (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 245f) / 100f;
	}
	public void OnEndDrag(PointerEventData eventData) {
	}
}
