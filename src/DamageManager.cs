/*
 * Handles an enemy's reaction to attacks: trigger contact with objects tagged Zopa plays the hit
 * animation, blood and sounds, while ApplyDamage, reached through SendMessage from butoncontrol's
 * raycast, lowers can by 10. Update checks can every frame. Below 100 the enemy turns toward
 * Robbert and its WaypointMover is switched off. At zero or below it dies once: its capsules are
 * disabled, para is spawned, its tag is counted in levelmanager, and the object is destroyed five
 * seconds later.
 */
using System.Linq;

using UnityEngine;

public class DamageManager : MonoBehaviour
{

	public Transform kanyeri;
	public GameObject blood;

    public GameObject bloodprefab;
    private string kimivurdum;
    public AudioClip dedevurdugunda;
    public AudioClip dedeoldurdugunde;
	public AudioClip ses1;
	public AudioClip ses2;
	public AudioClip ses3;
	public AudioClip ses4;
	private int sessec;
    AudioSource audio;
	public float speed = 6.0f;
	// The speed when walking
	Vector3 moveDirection = Vector3.zero;
	
	Animator anim;
	
	
	public int can;
	public GameObject para;
	public Transform player;
	public MonoBehaviour someJS;
	GameObject someObject;
	
	
	void Start()
	{
		audio = GetComponent<AudioSource> ();
		blood.SetActive (false);
		anim = GetComponent<Animator>();
		
		player = GameObject.Find("Robbert").transform;
		
	}
	
	void Update()
	{
		kanyeri = GameObject.Find("Robbert/KanYeri").transform;
		if (can < 100)
			
		{
			
            // Slerp with t = deltaTime * 3 eases the turn; at 60 fps each frame covers about 5% of
            // the remaining angle instead of snapping.
            Quaternion rotation = Quaternion.LookRotation(player.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 3);
			
			
            someObject = gameObject;
            someJS = someObject.GetComponent("WaypointMover") as MonoBehaviour;

            someJS.enabled = false;

			
		}
		if (can <= 0)
		{
			

			// Raycasts ignore disabled colliders, so vurus can no longer reach this body during
			// the five-second destroy delay.
			CapsuleCollider[] caps = gameObject.GetComponents<CapsuleCollider>(); 

			foreach (CapsuleCollider cap in caps) 
			{ 
				
				cap.enabled = false; 
			} 
			
			levelmanager.ok = true;

			anim.SetBool("oldu", true);
            audio.PlayOneShot(dedeoldurdugunde, 1.2f);
            Instantiate(para, new Vector3(transform.position.x, transform.position.y+1, transform.position.z), Quaternion.identity);

            Destroy(gameObject, 5);
			// Setting can back to 5 makes it positive again, so this death block runs on one frame
			// only; 5 is still below 100, so the turning above keeps going.
			can = 5;
			kimivurdum = gameObject.tag;
			
			// Each matching tag bumps one levelmanager counter: Mother goes to Modher and Security
			// to Security1, and any unlisted tag counts nothing.
			if (kimivurdum == "Father")
			{
				levelmanager.Father ++;
			}
			
			if (kimivurdum == "Reader")
			{
				levelmanager.Reader ++;
			}
			
			if (kimivurdum == "Security")
			{
				levelmanager.Security1 ++;
			}
			
			if (kimivurdum == "Salesman")
			{
				levelmanager.Salesman ++;
			}
			
			if (kimivurdum == "Grand")
			{
				levelmanager.Grand ++;
			}
			
			if (kimivurdum == "Mother")
			{
				levelmanager.Modher ++;
			}
			
			if (kimivurdum == "Male4")
			{
				levelmanager.Male4 ++;
			}
			
			if (kimivurdum == "Male3")
			{
				levelmanager.Male3 ++;
			}
			if (kimivurdum == "Male1")
			{
				levelmanager.Male1 ++;
			}
			if (kimivurdum == "Janitor")
			{
				levelmanager.Janitor ++;
			}
			if (kimivurdum == "Female2")
			{
				levelmanager.Female2 ++;
			}
			
			if (kimivurdum == "Female1")
			{
				levelmanager.Female1 ++;
			}
			
			

		}
	}
	
	void OnCollisionEnter(Collision other)
	{

		if (other.gameObject.tag == "Zopa")
		{

		}

	}

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Zopa")
        {

            anim.SetBool("vurdular", true);
            // The integer Range excludes 15, so sessec is 0 to 14 and only 1 to 4 add an extra
            // clip, a 4 in 15 chance; dedevurdugunda plays on every Zopa hit.
            sessec = Random.Range(0, 15);
            if (sessec == 1)
            {
                audio.PlayOneShot(ses1, 0.9f);
            }
            if (sessec == 2)
            {
                audio.PlayOneShot(ses2, 0.9f);
            }
            if (sessec == 3)
            {
                audio.PlayOneShot(ses3, 0.9f);
            }
            if (sessec == 4)
            {
                audio.PlayOneShot(ses4, 0.9f);
            }

            blood.SetActive(true);
            audio.PlayOneShot(dedevurdugunda, 0.9f);

		}

		else 
		{
			// Any other trigger clears the hit flag and hides the blood.
			anim.SetBool ("vurdular", false);
			blood.SetActive (false);
			
		}

    }
	
	void ApplyDamage(int damage){ // This is a simple damage function
		// which will be called from elsewhere
		print(damage);
		
		
		anim.SetBool ("vurdular", false);
		blood.SetActive (false);
		// The damage argument is only printed. can always drops by 10, so the 5 sent by vurus does
		// not set the amount.
		can -= 10;
	}



    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Zopa")
        {

     
        }

    }
}
