/*
 * Drives the help button, the help panel and a step-by-step tutorial. Start reveals the help
 * button only for French and main-menu mode 0. FixedUpdate does all the timed work: it slides the
 * tutorial arrow, pulses the help button's alpha, spins helpcircle and, in tutorial phase 1, pins
 * a simulated tooltip on the scene editor's main menu button once the arrow stops. tuto,
 * continuetuto and stoptuto step through tutopanel using the static tutomode and tutophase, and
 * they set highlightandtooltip's static simulate flag.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SixThreeZero.UI;

public class help :  MonoBehaviour
{
	public GameObject helpbuttonobj;
	public GameObject helppanelobj;
	public GameObject helpcircle;
	public GameObject sceneeditormainmenubutton;
	public highlightandtooltip sceneeditormainmenubuttonhltooltip;
	public GameObject tutoarrow;

	bool pleasemovearrow = false;
	Vector3 movearrowstart = new Vector3(0f,0f,0f);
	Vector3 movearrowend = new Vector3(0f,0f,0f);
	int arrowmovestarttime = 0;
	int arrowmoveendtime = 0;

	Button helpbutton;
	float a = 0f;
	float sa = 0f;
	
	public static int tutomode = 0; // 1: tuto interactif
	public static int tutophase;
	public GameObject[] tutopanel;
	
	void Start()
	{
		if( helpbuttonobj && language.newlang == "fr" && mirandamainmenu.mode == 0 ) // mirandamainmenu.mode = 0 si scene principale
		{
			helpbuttonobj.SetActive(true);
			helpbutton = helpbuttonobj.GetComponent<Button>();
		}
	}

	/// <summary>
	/// Records the start and end positions and a millisecond window, and FixedUpdate does the
	/// motion; for duration 5 the end time is 5000 ms after the start.
	/// </summary>
	void movearrow( GameObject dest, float duration )
	{
		tutoarrow.SetActive(true);
		
		movearrowstart = tutoarrow.transform.position;
		movearrowend = dest.transform.position;
		
		pleasemovearrow = true;
		arrowmovestarttime = Environment.TickCount;
		arrowmoveendtime = arrowmovestarttime+(int)(duration*1000f);
	}

	void FixedUpdate()
	{
		if( pleasemovearrow )
		{
			int duration = arrowmoveendtime - arrowmovestarttime;
			float t = Environment.TickCount - arrowmovestarttime;
			// Fraction of the window elapsed: 2500 ms into a 5000 ms move gives 0.5, halfway in x
			// and y, with z kept.
			t = t/duration;
			if( t >= 1 )
			{
				pleasemovearrow = false;
			}
			else
			{
				float x = movearrowstart.x + (movearrowend.x-movearrowstart.x)*t;
				float y = movearrowstart.y + (movearrowend.y-movearrowstart.y)*t;
				tutoarrow.transform.position = new Vector3(x,y,tutoarrow.transform.position.z);
			}		
		}
	
		// sa sets the direction: alpha climbs by 0.03 per fixed step until it reaches 1, then
		// falls until 0.1, about 30 steps each way.
		if( sa == 0f )
		{
			a += 0.03f;
			if( a >= 1f )
			{
				sa = 1f;
			}
		}
		else
		{
			a -= 0.03f;
			if( a <= 0.1f )
			{
				sa = 0f;
			}
		}

		if( helpcircle )
		{
			// Turns one degree per fixed step.
			helpcircle.transform.Rotate( 0, 0, 1.0f );
		}
		
		if( helpbuttonobj.activeSelf )
		{
			helpbutton.image.color = new Color(1f,1f,1f,a);
		}

		if( tutomode == 1 )
		{
			switch( tutophase )
			{
				case 1:
					highlightandtooltip.simulate = true;
					// Waits for the arrow to finish before pinning the tooltip at the button's
					// position.
					if( pleasemovearrow == false )
					{
						sceneeditormainmenubuttonhltooltip.simulateon = true;
						sceneeditormainmenubuttonhltooltip.simulationpos = new Vector3(sceneeditormainmenubutton.transform.position.x,sceneeditormainmenubutton.transform.position.y,sceneeditormainmenubutton.transform.position.z);
					}
					break;
			}
		}
	}
	
	void Update()
    {
    
    }

	public void onhelpbutton()
	{
		helppanelobj.SetActive(true);
	}

	public void onhelpquitbutton()
	{
		helppanelobj.SetActive(false);
	}

	public void onopenmanual()
	{
		Application.OpenURL("http://docs.vendor.example/mirdoc/Manuel%20miranda.pdf");
	}

	public void gotoforum()
	{
		Application.OpenURL("https://forum.vendor.example/");
	}

	public void contactirai()
	{
		Application.OpenURL("mailto:contact@vendor.example");		
	}

	public void seevideos()
	{
		Application.OpenURL("https://www.youtube.com/watch?v=6g-dHlJrTP0&list=PLHlYmTo8fUg5V4-r3tcjzq-2wqwhRtZlo");		
	}

	/// <summary>
	/// On confirm, starts the tutorial at phase 0, shows its first panel and hides the help panel
	/// and button.
	/// </summary>
	public void tuto()
	{
		EasyMessageBox.Show(language.gettranslation("Le tutoriel interactif va commencer"), btn1Text: language.gettranslation("Super, allons-y"), btn2Text: language.gettranslation("Non, finalement j'ai changé d'avis"), btnStyle: XenStudio.UI.Buttons.Button1, btn1Action: () => {
        	helppanelobj.SetActive(false);
			tutomode = 1;
			tutophase = 0;
			tutopanel[tutophase].SetActive(true);
			helpbuttonobj.SetActive(false);
		});		
	}

	public void stoptuto()
	{
		tutomode = 0;
		tutopanel[tutophase].SetActive(false);
		helpbuttonobj.SetActive(true);
		// Ends the simulated hover, so that tooltips work again; the pinned one and the arrow go.
		highlightandtooltip.simulate = false;
		sceneeditormainmenubuttonhltooltip.simulateon = false;
		sceneeditormainmenubuttonhltooltip.OnPointerExit( null );
		tutoarrow.SetActive(false);
	}

	public void continuetuto()
	{
		// Hides the current panel, advances tutophase and shows the next, so tutopanel needs an
		// entry for the new phase; phase 1 also starts a five-second arrow move to the main menu
		// button.
		tutopanel[tutophase++].SetActive(false);
		tutopanel[tutophase].SetActive(true);
		
		switch( tutophase )
		{
			case 1:
				movearrow( sceneeditormainmenubutton, 5f );
				break;
		}		
	}

	void OnGUI()
	{
				
	}
}
