using UnityEngine;

/// <summary>
/// Child of a device holding the Python text run for its custom blocks ("" for none).
/// </summary>
public class scratchinterface : MonoBehaviour
{
	public string scratchblockname = "";
}
