/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;
using SixThreeZero.UI;
using UnityEngine.UI;

public class devicecache : MonoBehaviour
{
	void Start()
	{}

	void Update()
	{}
}
