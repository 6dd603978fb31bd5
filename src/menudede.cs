/*
 * Animates a menu character and holds the menu buttons. On each left mouse press it plays one of
 * two sounds at random and sets one of eight Animator bools, "1" to "8", on dede. On every other
 * frame it clears all eight, so a chosen bool stays true for only one frame. Button methods open
 * external pages or load the "Robber" scene.
 */
using UnityEngine;

public class menudede : MonoBehaviour 
{
	
	public Animator dede;
	private Animator anim;
	
	public AudioClip ses1;
	public AudioClip ses2;
	private AudioSource audio ;
	
	private int hareketsec;
	private int sessec;
	
	
	// Use this for initialization
	void Start () 
	{
		
		audio = GetComponent<AudioSource> ();
		anim = dede.GetComponent<Animator> ();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if (Input.GetMouseButtonDown(0)) 
		{
			
			
			// The upper bound is excluded, so the result is 1 or 2, one value for each clip.
			sessec = Random.Range(1,3);
			
			if (sessec == 1) 
			{
				
				audio.PlayOneShot (ses1, 0.9f);
			}
			if (sessec == 2) 
			{
				
				audio.PlayOneShot (ses2, 0.9f);
			}
			
			// Gives 1 to 8, one value for each Animator bool.
			hareketsec = Random.Range(1,9);
			if (hareketsec == 1) 
			{
				dede.SetBool ("1", true);
			}
			
			if (hareketsec == 2) 
			{
				dede.SetBool ("2", true);
			}
			if (hareketsec == 3) 
			{
				dede.SetBool ("3", true);
			}
			if (hareketsec == 4) 
			{
				dede.SetBool ("4", true);
			}
			if (hareketsec == 5) 
			{
				dede.SetBool ("5", true);
			}
			if (hareketsec == 6) 
			{
				dede.SetBool ("6", true);
			}
			if (hareketsec == 7) 
			{
				dede.SetBool ("7", true);
			}
			if (hareketsec == 8) 
			{
				dede.SetBool ("8", true);
			}
			
		}
		
		else 
		{
			// Resets all eight bools on each frame without a press, so a trigger lasts only for
			// the frame it was set.
			dede.SetBool ("1", false);
			dede.SetBool ("2", false);
			dede.SetBool ("3", false);
			dede.SetBool ("4", false);
			dede.SetBool ("5", false);
			dede.SetBool ("6", false);
			dede.SetBool ("7", false);
			dede.SetBool ("8", false);
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Opens a social-media page in the browser.
	/// </summary>
	public void facebook()
	{
		Application.OpenURL ("https://www.facebook.com/examplestudio");
	}
	
	public void allgames()
	{
		Application.OpenURL ("market://search?q=pub:ExampleStudio");
		
	}
	
	/// <summary>
	/// Loads the "Robber" scene by name.
	/// </summary>
	public void play()
	{
		Application.LoadLevel("Robber");
	}
	
}
