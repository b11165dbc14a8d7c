using UnityEngine;

/// <summary>
/// Marks a part below an msystem root; contactmanager walks up through these to the owner.
/// </summary>
public class msubsystem : MonoBehaviour
{
}
