/*
 * Empty component whose Start does nothing.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	void Start ()
    {
    }
}
