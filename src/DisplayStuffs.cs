/*
 * Builds a scrolling list of brief panels, one for each stuff ID the user owns, and scrolls it
 * with the mouse wheel or by dragging. Display destroys the previous panels, stacks new ones 37
 * units apart inside DisplayArea, and grows DisplayArea to 37 times the panel count. Update then
 * offsets DisplayArea by the Scrollbar value times the height beyond 259. Scrolling is switched on
 * only when Display found more than seven panels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DisplayStuffs : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler{
    public GameObject Prefab_StuffBrief;
	
	public GameObject Scrollbar;	
	public GameObject DisplayArea;
	public List<GameObject> Prefabs;
		
	private float MyPositionX;
	private float MyPositionY = 100f;
	/// <summary>
	/// Row height, and also the height DisplayArea is reset to before Display multiplies it by the
	/// panel count.
	/// </summary>
	private float MySizeY = 37f;
	private bool Scrollable;
	private float DragFromY = 0f;


 	void Update() {
		if (!Scrollable) return;
		
		float scrollInput = Input.GetAxis("Mouse ScrollWheel");
		if (scrollInput > 0)
		{
			Scrollbar.GetComponent<Scrollbar>().value -= scrollInput;
		}
		else if (scrollInput < 0)
		{
			Scrollbar.GetComponent<Scrollbar>().value -= scrollInput;
		}
				
		// The scroll offset is (height - 259) * value: with 10 panels the height is 370, so a
		// value of 0.5 lifts the area 55.5 above MyPositionY.
		DisplayArea.transform.position = new Vector3(MyPositionX , MyPositionY + ((DisplayArea.GetComponent<RectTransform>().sizeDelta.y - 259f) * Scrollbar.GetComponent<Scrollbar>().value), DisplayArea.transform.position.z);
 	} 

	public void OnBeginDrag(PointerEventData eventData){
		DragFromY = eventData.position.y;
	}
	
	public void OnDrag(PointerEventData eventData){
		
		// DragFromY is set only when the drag begins, so each drag event applies the whole
		// distance since then, divided by the scroll range and by 10.
		Scrollbar.GetComponent<Scrollbar>().value -= (DragFromY-eventData.position.y)/(DisplayArea.GetComponent<RectTransform>().sizeDelta.y - 259f)/10f; 
	}
	
	public void OnEndDrag(PointerEventData eventData){
		
	}


	public void Display()
    {

		DestroyAll();
        transform.position = new Vector3(MyPositionX, MyPositionY, transform.position.z);
		// The height is reset to one row before the loop, so the final multiplication by
		// StuffCounter gives 37 per panel instead of compounding the old height.
		DisplayArea.GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayArea.GetComponent<RectTransform>().sizeDelta.x , MySizeY);
		Scrollable = false;
		Scrollbar.GetComponent<Scrollbar>().value = 0f;
		
		int StuffCounter=0;
        for (int i = 0; i < AF.Sys.Count("stuff", "ID"); i++)
        {

            if (AF.User.IDExist("stuff", i))
            {
                GameObject b_GI = Instantiate(Prefab_StuffBrief, Vector3.zero, Quaternion.identity);
				Prefabs.Add(b_GI);
				b_GI.transform.SetParent(DisplayArea.transform);
				// Each panel sits 17 below MyPositionY plus one row per earlier panel; the third
				// panel (counter 2) lands at 100 - 17 - 74 = 9.
				b_GI.GetComponent<RectTransform>().position = new Vector3( -5f, MyPositionY - 17f - MySizeY * StuffCounter , 0f) ;
           	    b_GI.GetComponent<StuffBrief>().StuffID = i;
            	b_GI.GetComponent<StuffBrief>().Reset();
				StuffCounter ++;
            }
        }
		if(StuffCounter > 7 ){
			Scrollbar.SetActive(true);
			Scrollable = true;
		}else Scrollbar.SetActive(false);
        DisplayArea.GetComponent<RectTransform>().sizeDelta = new Vector2(DisplayArea.GetComponent<RectTransform>().sizeDelta.x, DisplayArea.GetComponent<RectTransform>().sizeDelta.y * StuffCounter) ;  
    }
	
	private void DestroyAll(){
		if(Prefabs == null)return;
		foreach (GameObject prefab in Prefabs){
			Destroy(prefab);
		}
		Prefabs.Clear();
	}
}
