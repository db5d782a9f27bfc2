/*
 * Builds the scrolling list of mission rows and moves it with the mouse wheel or by dragging.
 * Reset runs on every enable and after each delivery. It destroys the previous rows, creates one
 * Mission prefab per ID that AF.User.ReadID returns for value 0, stacks them 166 units apart and
 * sizes the panel to fit. Update and OnDrag then change the Scrollbar value, which Update turns
 * into the panel's position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MissionDisplay : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{
    public GameObject prefab;
    public GameObject UI_Mission;
    public GameObject Scrollbar;
    private List<GameObject> GOs;
    private bool Scrollable;
    private float DragFromY;
    private float scroll;

    private void Update()
    {
        if (!Scrollable)
        {
            return;
        }
        scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll > 0.0f)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= scroll / 10.0f;
        }
        else if (scroll < 0.0f)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= scroll / 10.0f;
        }
        // Value 0 keeps the panel at y 130, and 1 lifts it by the height minus 290. With three
        // rows the height is 512, so value 0.5 gives y 241.
        transform.position = new Vector3(0, 130f + Scrollbar.GetComponent<Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y - 290f), 90f);
    }

    private void OnEnable()
    {
        Reset();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // DragFromY is set only at drag start, so each event applies the whole distance from that
        // point again, not just the movement since the last event.
        Scrollbar.GetComponent<Scrollbar>().value -= (DragFromY - eventData.position.y) / (gameObject.GetComponent<RectTransform>().sizeDelta.y - 170) / 100;

    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }

    public void Reset()
    {
        try
        {
            // GOs is null on the first Reset, and the empty catch absorbs the exception that
            // foreach throws on it.
            foreach (GameObject GO in GOs)
            {
                Destroy(GO);
            }
        }
        catch
        {

        }


        int numOfmission = 0;
        GOs = new List<GameObject>();
        transform.position = new Vector3(0, 130f, 90);
        this.GetComponent<RectTransform>().sizeDelta = new Vector2(468, 180 + ((numOfmission - 1) * 166));
        Scrollable = false;
        Scrollbar.GetComponent<Scrollbar>().value = 0;
        List<int> MissionList = AF.User.ReadID("Mission", "mission", 0);
        foreach (int i in MissionList)
        {
            GameObject GO = Instantiate(prefab, Vector3.zero, Quaternion.identity);
            GO.transform.SetParent(this.gameObject.transform);
            GO.GetComponent<RectTransform>().position = new Vector3(-230, 126 + (-166 * numOfmission), 0f);
            GOs.Add(GO);
            GO.GetComponent<Mission>().Reset(i, this);
            numOfmission++;
        }
        this.GetComponent<RectTransform>().sizeDelta = new Vector2(468, 180 + ((numOfmission - 1) * 166));

        // A single row fits without scrolling, so the bar and the wheel input are enabled only
        // from two rows up.
        if (numOfmission > 1)
        {
            Scrollbar.SetActive(true);
            Scrollable = true;
        }
        else
        {
            Scrollbar.SetActive(false);
            Scrollable = false;
        }
        transform.position = new Vector3(0, 130f, 90);
    }

    public void Close()
    {
        foreach (GameObject GO in GOs)
        {
            Destroy(GO);
        }
        AF.UI_s.Mission_new.SetActive(false);
        UI_Mission.SetActive(false);
    }
}
