using UnityEngine;

public class collisiondetection: MonoBehaviour
{
	public int collision = 0;

    void OnCollisionEnter( Collision col )
    {
        // Only reacts to an object whose name matches this exact string; collision is 1 while it
        // is touching.
        if( col.gameObject.name == "(vup#1)mBot.a")
        {
			collision = 1;	
		}
    }

    void OnCollisionExit( Collision col )
    {
        if( col.gameObject.name == "(vup#1)mBot.a")
        {
			collision = 0;	
		}
    }
    
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{}
}
