using UnityEngine;

public class para : MonoBehaviour {

	public static int oyunicipara;
	public GameObject paraalmaprefab;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		
		
		if (other.gameObject.tag == "Player") 
		{
			
			oyunicipara += Random.Range(10,50);
			
			Instantiate(paraalmaprefab, transform.position, paraalmaprefab.transform.rotation);
			Destroy(this.gameObject);
			
		}
		
		
	}
}
