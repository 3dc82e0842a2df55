using UnityEngine;

/// <summary>
/// Spins the object around its world-up axis; a negative speed turns it the other way, at degrees
/// per second.
/// </summary>
public class RotateObject : MonoBehaviour
{
	public float _fSpeed =-25f;
	// Use this for initialization
	void Start ()
	{
				
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (Vector3.up * _fSpeed * Time.deltaTime);
	}
}
