/*
 * Shows a highlight and a translated tooltip once the pointer rests on a UI element for half a
 * second, and hides both on exit or on any mouse-button press. Pointer events only start or stop a
 * hover; FixedUpdate fades the highlight in and shows the text when the delay has passed. The
 * static simulate flag, shared by every instance, clears current hovers and makes pointer events
 * ignored, while an instance's simulateon places its tooltip at simulationpos and holds it there
 * through clicks.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class highlightandtooltip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	// For long hovering descriptions and assiciated highlight object

	[TextArea(3, 10)]
	public string tooltip;
	public Image highlight;
	public Text tooltiptext;

	bool over = false;
	int overtime;
	bool oversinceawhile = false;
	
	public static bool simulate = false;
	bool lastsimulate = false;
	
	public bool simulateon = false;
	public bool lastsimulateon = false;
	
	public Vector3 simulationpos = new Vector3(0f,0f,0f);
	void Start()
	{
		if( tooltiptext ) // may be not exist
		{
			tooltiptext.enabled = false;
		}
	}

	void FixedUpdate()
	{
		// Acts only on the rising edge against lastsimulate, so the clear happens once each time
		// simulate turns on.
		if( simulate == true && lastsimulate == false )
		{
			oversinceawhile = false;
			over = false;
			highlight.color = new Color32(0,0,0,0);
			if( tooltiptext )
			{
				tooltiptext.text = "";
				tooltiptext.enabled = false;
			}
		}
		lastsimulate = simulate;
		
		// On the rising edge of simulateon, starts a hover with the tooltip placed at
		// simulationpos.
		if( simulateon == true && lastsimulateon == false )
		{
			tooltiptext.transform.position = new Vector3(simulationpos.x,simulationpos.y,tooltiptext.transform.position.z);
			over = true;
			overtime = Environment.TickCount;
		}
		lastsimulateon = simulateon;

		if( over == true )
		{
			bool quitover = false;
			if( Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2) )
			{
				quitover = true;
			}

			if( simulateon )
			{
				// A simulated hover survives mouse presses.
				quitover = false;
			}
		
			if( quitover )
			{
				oversinceawhile = false;
				over = false;
				highlight.color = new Color32(0,0,0,0);
				if( tooltiptext )
				{
					tooltiptext.text = "";
					tooltiptext.enabled = false;
				}
			}
		}

		if( over == true && oversinceawhile == false )
		{
			float delta = Environment.TickCount - overtime;
			delta = delta/1000f;
			
			if( delta >= 0.5f )
			{
				oversinceawhile = true;
			
				highlight.color = new Color32(14,255,185,64);
				
				tooltiptext.enabled = true;
				tooltiptext.text = language.gettranslation(tooltip);
			}
			else
			{
				// Alpha grows with the delay: 0.25 s gives 32, heading toward the final 64 set at
				// 0.5 s.
				delta = delta*2f*64f;
				highlight.color = new Color32(14,255,185,(byte)delta);
			}
		}
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		if( simulate )
		{
			return;
		}

		// put tooltip in screen

		if( !tooltiptext ) // may be not exist
		{
			return;
		}
	
		// Entering with a button held does not start a hover.
		if( !Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2) )
		{
			Vector3 mousepos = Input.mousePosition;
			RectTransform rt = tooltiptext.GetComponent<RectTransform>();

			// Starts 100 px right of and below the pointer, then clamps the center so the whole
			// rect stays on screen.
			float x = mousepos.x + 100f; //toolltip under mouse 100px
			float y = mousepos.y - 100f;

			if( x < rt.rect.width/2f )
			{
				x = rt.rect.width/2f;
			}

			if( y < rt.rect.height/2f )
			{
				y = rt.rect.height/2f;
			}

			if( x > Screen.width-rt.rect.width/2f )
			{
				x = Screen.width-rt.rect.width/2f;
			}
			
			if( y > Screen.height-rt.rect.height/2f )
			{
				y = Screen.height-rt.rect.height/2f;
			}

			// put below instead up
			if( y < rt.rect.height )
			{
				// A tooltip still low after clamping moves up to five times its height: for height
				// 40 and pointer y 30, y goes to -70, is clamped to 20, then becomes 200.
				y = rt.rect.height*5f;
			}

			rt.transform.position = new Vector3(x,y);
			
			over = true;
			overtime = Environment.TickCount;
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		// Ignored while simulating, so callers clear simulate before using this to hide a pinned
		// tooltip.
		if( simulate )
		{
			return;
		}
		
	    oversinceawhile = false;
	    over = false;
	    
		highlight.color = new Color32(0,0,0,0);
		if( tooltiptext )
		{
			tooltiptext.text = "";
			tooltiptext.enabled = false;
		}
	}

	void Update()
    {
    }
}
