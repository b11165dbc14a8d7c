using UnityEngine;

/// <summary>
/// Motorised wheel part; gm is the motor power set from outside when externaldriving.
/// </summary>
public class subbasicwheel : MonoBehaviour
{
	public int gm;
	public bool externaldriving;
}
