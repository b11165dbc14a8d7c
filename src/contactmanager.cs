using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tracks the msystem roots touched by this trigger; entered keeps every one ever seen, incontact
/// only those still touching.
/// </summary>
public class contactmanager : MonoBehaviour
{
	public List<GameObject> entered = new List<GameObject>();
	public List<GameObject> incontact = new List<GameObject>();
	public Collider collider;
	// The colliders touching now: a system stays in contact while one of its colliders does.
	List<GameObject> touching = new List<GameObject>();
	
	// Start is called before the first frame update
	protected void Start()
    {
		// A part reaches its system through the msubsystem parents.
		GameObject o = gameObject;
		while( !o.GetComponent<msystem>() && o.GetComponent<msubsystem>() && o.transform.parent )
		{
			o = o.transform.parent.gameObject;
		}
		msystem m = o.GetComponent<msystem>();
		if( m )
		{
			m.externwarmupeevent += warmup;
		}	
    }

	public bool isinlist( List<GameObject> l, GameObject o )
	{
		for( int i = 0; i < l.Count; i++ )
		{
			if( l[i] == o )
			{
				return true;
			}
		}
		return false;
	}

	// Update is called once per frame
	void Update()
    {
    	
    }

	/// <summary>
	/// Each warmup event gives fresh, empty lists.
	/// </summary>
	void warmup()
	{
		entered = new List<GameObject>();
		incontact = new List<GameObject>();
		touching = new List<GameObject>();
	}
	
	void addtolist( ref List<GameObject> l, GameObject o )
	{
		// Walks up through msubsystem parents to the owning msystem so every part of one system
		// counts as a single entry.
		if( !o.GetComponent<msystem>() ) // get the system that own this
		{
			while( o && o.GetComponent<msubsystem>() )
			{
				o = o.transform.parent.gameObject;
				if( o.GetComponent<msystem>() )
				{
					break;
				}
			}

			if( o == null )
			{
				return;
			}
		}
	
		int i = 0;
		for( i = 0; i < l.Count; i++ )
		{
			if( l[i] == o )
			{
				break;
			}
		}
		
		// Adds without duplicates; an object reached twice is stored once.
		if( i == l.Count )
		{
			l.Add( o );
		}	
	}

	public void removefromlist( ref List<GameObject> l, GameObject o )
	{
		if( !o.GetComponent<msystem>() ) // get the system that own this
		{
			while( o && o.GetComponent<msubsystem>() )
			{
				o = o.transform.parent.gameObject;
				if( o.GetComponent<msystem>() )
				{
					break;
				}
			}

			if( o == null )
			{
				return;
			}
		}
	
		for( int i = 0; i < l.Count; i++ )
		{
			if( l[i] == o )
			{
				l.RemoveAt(i);
				return;
			}
		}	
	}

	protected void OnTriggerEnter( Collider other )
	{
		addtolist(ref this.entered, other.gameObject );
		addtolist(ref this.incontact, other.gameObject );
		touching.Add( other.gameObject );
	}
	
	protected void OnTriggerExit( Collider other )
	{	
		// entered is never cleared on exit.
		touching.Remove( other.gameObject );
		removefromlist(ref this.incontact, other.gameObject );
		foreach( GameObject t in touching )
		{
			if( t )
			{
				addtolist(ref this.incontact, t );
			}
		}
	}
}
