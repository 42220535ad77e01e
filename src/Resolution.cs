/*
 * Sets the main camera's aspect ratio to 2.2 (width over height) at start.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {

	public Camera mainCamera;

	void Start ()
	{
		mainCamera = Camera.main;
		mainCamera.aspect = 2.2f;//用宽高比概念


	}
}
