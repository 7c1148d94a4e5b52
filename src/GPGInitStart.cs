/*
 * Unity component whose Start hook is empty, so attaching it does nothing.
 */
using UnityEngine;

public class GPGInitStart : MonoBehaviour {
	void Start () {
	}
}
