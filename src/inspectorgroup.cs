/*
 * Tracks whether an inspector section is expanded and turns its open/close button by 90 degrees
 * about Z to match. The open and close methods only act when the state differs, so repeated calls
 * never rotate the button twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class inspectorgroup : MonoBehaviour
{
    public Button openclose; 
    public bool opened;
    public Text title;

    public void open()
    {
        if (opened == false)
        {
            openclose.transform.Rotate(new Vector3 ( 0f, 0f, -90f));
            opened = true;
        }
    }
    public void close ()
    {
        if (opened == true)
        {
            openclose.transform.Rotate(new Vector3 ( 0f, 0f, 90f));
            opened = false;            
        }
    }
    public void toggle()
    {
        if (opened == true)
            close () ;
        else
            open ();

    }

    // Start is called before the first frame update
    void Start()
    {
        // The button is not rotated here, so its rotation as placed in the scene is taken as the
        // opened pose.
        opened = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
