// Stand-in for NGUI's UIDragObject: the component that lets the mouse drag its target. The host
// sends no drags, so it only holds its target.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	public Transform target;
}
