using UnityEngine;

/// <summary>
/// Catalogue descriptor of a device: model name, category and numeric id.
/// </summary>
public class midevice : MonoBehaviour
{
	public string devicename = "";
	public string catname = "";
	public int deviceid;
}
