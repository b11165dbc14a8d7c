/*
 * Hooks every InputField to OSK: each one gets a PointerDown trigger, and each press passes the
 * event system's selected InputField to OSK.SetActiveFocus. Resources.FindObjectsOfTypeAll also
 * returns inactive objects. Fields created after Start get no trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class virtualkeyboard : MonoBehaviour
{

    public OnScreenKeyboard  OSK;
 
    // Start is called before the first frame update
    void Start()
    {
        InputField[] allInputField = Resources.FindObjectsOfTypeAll<InputField>();

        for (int i = 0; i < allInputField.Length; i++)
        {
            EventTrigger trigger = allInputField[i].gameObject.AddComponent<EventTrigger>();
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = EventTriggerType.PointerDown;
            entry.callback.AddListener((data) => { OnPointerDownDelegate((PointerEventData)data); });
            trigger.triggers.Add(entry);     
        }      
    }

    public void OnPointerDownDelegate(PointerEventData data)
    {         
        // Uses the object selected at press time, not the one under the pointer. Nothing happens
        // when that object has no InputField.
        if(data.selectedObject != null && data.selectedObject.GetComponent<InputField>() != null)
        {
            OSK.SetActiveFocus(data.selectedObject.GetComponent<InputField>());
        }       
    }
 
    // Update is called once per frame
    void Update()
    {
        
    }
}
