using UnityEngine;

public class zopa : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			Vector3 fwd = transform.TransformDirection (Vector3.forward);
			if (Physics.Raycast (transform.position, fwd, 10))
				print ("There is something in front of the object!");
		}
	}

	void OnCollisionEnter(Collision other)
	{
		Debug.Log ("VURDUM " + other.gameObject.tag);
	}

}
