using UnityEngine;

public class Rotate : MonoBehaviour 
{
    public Vector3 angle;
    public float speed;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Adds angle times speed degrees each second. For example, angle (0,0,1) with speed 90
	    // turns 90 degrees per second around Z.
	    transform.eulerAngles += angle * speed * Time.deltaTime;
	}
}
