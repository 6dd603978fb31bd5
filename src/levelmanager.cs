/*
 * Runs one level's goal screen. Each frame it reloads the level's targets from PlayerPrefs, fills
 * in any that are missing with random values, and maps the character numbers atama and atama2 (1
 * to 12) to a static hit counter and a target sprite. Completion needs enough hits on the chosen
 * character or characters and enough collected money in para.oyunicipara, and is checked only
 * while the static ok flag is true. On completion it plays the final sound, sets the Animator bool
 * "Bitti" and saves the next level number. nextlevelbutton rerolls every per-level value and
 * returns to the "Menu" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements; 

/// <summary>
/// Unity adds an Image component when this script is attached to an object that has none.
/// </summary>
[RequireComponent (typeof (Image))]

public class levelmanager : MonoBehaviour {
	/// <summary>
	/// Read once in Start, so every completion during this scene saves the same value, level + 1.
	/// </summary>
	private int level;
	public AudioClip buttonses;
	public AudioClip finalses;
	/// <summary>
	/// Fetched from this object in Start and used for every PlayOneShot call, each at volume 0.9.
	/// </summary>
	private AudioSource audio ;
	/// <summary>
	/// The five checkmark objects are hidden in Start and shown in Update once their goal is met.
	/// </summary>
	public GameObject target1tamamlandi;
	public GameObject target2tamamlandi;
	public GameObject target3tamamlandi;
	public GameObject paratamamlandi;
	public GameObject paratamamlandi2;
	public Image target1;
	public Image target2;
	public Image target3;
	public Sprite Father_icon;
	public Sprite Reader_icon;
	public Sprite Security1_icon;
	public Sprite Salesman_icon;
	public Sprite Grand_icon;
	public Sprite Modher_icon;
	public Sprite Male4_icon;
	public Sprite Male3_icon;
	public Sprite Male1_icon;
	public Sprite Janitor_icon;
	public Sprite Female2_icon;
	public Sprite Female1_icon;
	public GameObject tekgorunum;
	public GameObject ciftgorunum;
	public Animator menuanim;
	private Animator anim;
	public Text oyunicipara;
	public Text levelgoster;
	public Text toplanacakparagoster;
	public Text toplanacakparagoster2;
	public Text vurmasayisigoster;
	public Text vurmasayisigoster2;
	public Text vurmasayisigoster3;
	public bool menukontrol;
	/// <summary>
	/// A value of 0 or 1 shows the single-target view, tekgorunum, and 2 shows the double view,
	/// ciftgorunum, which also requires the third target.
	/// </summary>
	private int tekmiciftmikontrol;
	/// <summary>
	/// The required hit counts are reloaded from PlayerPrefs every frame and are set to 1 or 2,
	/// because Random.Range with int arguments excludes its upper bound.
	/// </summary>
	public static int vurmasayisi;
	public static int vurmasayisi2;
	/// <summary>
	/// Per-character hit counters are zeroed in Start, and Update copies whichever ones atama and
	/// atama2 select.
	/// </summary>
	public static int Father;
	public static int Reader;
	public static int Security1;
	public static int Salesman;
	public static int Grand;
	public static int Modher;
	public static int Male4;
	public static int Male3;
	public static int Male1;
	public static int Janitor;
	public static int Female2;
	public static int Female1;
	/// <summary>
	/// The money target is rolled in the range 200 to 499.
	/// </summary>
	private int toplanacakpara;
	private int atama;
	private int atama2;
	/// <summary>
	/// These hold copies of the selected characters' counters and are compared against vurmasayisi
	/// and vurmasayisi2.
	/// </summary>
	private int target1vurussay;
	private int target1vurussay2;
	/// <summary>
	/// Completion and checkmarks are tested only while this is true, and this class only ever
	/// clears it.
	/// </summary>
	public static bool ok=false;


	
	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt("Level");
		ok = false;
		target1vurussay = 0;
		audio = GetComponent<AudioSource> ();
		target1tamamlandi.SetActive (false);
		target2tamamlandi.SetActive (false);
		target3tamamlandi.SetActive (false);
		paratamamlandi.SetActive (false);
		paratamamlandi2.SetActive (false);
		Father = 0;
		Reader = 0;
		Security1 = 0;
		Salesman = 0;
		Grand = 0;
		Modher = 0;
		Male4 = 0;
		Male3 = 0;
		Male1 = 0;
		Janitor = 0;
		Female2 = 0;
		Female1 = 0;
		anim = menuanim.GetComponent<Animator> ();
		menukontrol = true;
		// A stored value of 0 means the key is unset. Random.Range(1,2) with ints always returns
		// 1, so 1 is stored, but the local copy stays 0 for this run.
		tekmiciftmikontrol = PlayerPrefs.GetInt ("tekmiciftmi");
		if (tekmiciftmikontrol == 0) 
		{
			PlayerPrefs.SetInt ("tekmiciftmi", Random.Range(1,2));
			
		}	

		// 0 is treated the same as 1, so a fresh save also gets the single view.
		if (tekmiciftmikontrol == 1 || tekmiciftmikontrol == 0) 
		{
			
			tekgorunum.SetActive (true);
			ciftgorunum.SetActive (false);
		}	

		if (tekmiciftmikontrol == 2) 
		{
			tekgorunum.SetActive (false);
			ciftgorunum.SetActive (true);	
		}	
		
	
	
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () 
	{
		// The displayed level is refreshed from PlayerPrefs on each physics step.
		levelgoster.text = "" + PlayerPrefs.GetInt ("Level");
	}
	// Update is called once per frame
	void Update () 
	{
		// All targets are reread every frame, so values written below or by nextlevelbutton only
		// take effect on the next frame.
		atama = PlayerPrefs.GetInt ("atama");
		atama2 = PlayerPrefs.GetInt ("atama2");
		vurmasayisi = PlayerPrefs.GetInt ("vurmasayisi");
		vurmasayisi2 = PlayerPrefs.GetInt ("vurmasayisi2");
		tekmiciftmikontrol = PlayerPrefs.GetInt ("tekmiciftmi");
		toplanacakpara = PlayerPrefs.GetInt ("toplanacakpara");

		//////////////// TEKLERI ATTIRMA ////////////////////////

		if (target1vurussay >= vurmasayisi && ok) 
		{
			target1tamamlandi.SetActive (true);
			target2tamamlandi.SetActive (true);

		}

		if (target1vurussay2 >= vurmasayisi2 && ok) 
		{
			target3tamamlandi.SetActive (true);
			
		}



		// para.oyunicipara is the static money total and is compared with the rolled target.
		if (para.oyunicipara >= toplanacakpara && ok) 
		{

			paratamamlandi.SetActive (true);
			paratamamlandi2.SetActive (true);
		}


		////////////////////////////////////////LEVEL BASINA HEPSININ FARKLI ÇIKMASI /////////////
	
		if (atama == 0) 
		{
			
			// The roll gives 1 to 12, matching the twelve branches below. atama is still 0 for the
			// rest of this frame, so no sprite is chosen until the next frame.
			PlayerPrefs.SetInt("atama", Random.Range(1,13));
		}

		if (atama2 == 0) 
		{	
			PlayerPrefs.SetInt("atama2", Random.Range(1,13));
		}

		// A new atama2 is rolled on every frame in which the two match, so the rolls continue
		// until they differ. When both were 0, this roll replaces the one stored just above.
		if (atama == atama2) 
		{
			PlayerPrefs.SetInt("atama2", Random.Range(1,13));
		}


		if (toplanacakpara == 0) 
		{
			
			// The upper bound of 500 is excluded, so the target ranges from 200 to 499.
			PlayerPrefs.SetInt("toplanacakpara", Random.Range(200,500));
		}
		

		if (vurmasayisi == 0) 
		{
			
			// Stores 1 or 2 for each count.
			PlayerPrefs.SetInt("vurmasayisi", Random.Range(1,3));
		}

		if (vurmasayisi2 == 0) 
		{	
			PlayerPrefs.SetInt("vurmasayisi2", Random.Range(1,3));
		}


		//////////////////////////////////////////TEKLERI ATTIRACAGI KISIM //////////////////////////
		if (atama == 1) 
		{
			
			// Each branch binds one character. For example, atama = 6 copies Modher into
			// target1vurussay and puts Modher_icon on targets 1 and 2. A value outside 1 to 12
			// leaves the previous count and sprites unchanged.
			target1vurussay = Father;
			target1.GetComponent<Image>().sprite = Father_icon;
			target2.GetComponent<Image>().sprite = Father_icon;
		}

		if (atama == 2) 
		{
			
			target1vurussay = Reader;
			
			target1.GetComponent<Image>().sprite = Reader_icon;
			target2.GetComponent<Image>().sprite = Reader_icon;
		}

		if (atama == 3) 
		{
			
			target1vurussay = Security1;
			
			target1.GetComponent<Image>().sprite = Security1_icon;
			target2.GetComponent<Image>().sprite = Security1_icon;
		}

		if (atama == 4) 
		{
			
			target1vurussay = Salesman;
			
			target1.GetComponent<Image>().sprite = Salesman_icon;
			target2.GetComponent<Image>().sprite = Salesman_icon;
		}

		if (atama == 5) 
		{
			
			target1vurussay = Grand;
			
			target1.GetComponent<Image>().sprite = Grand_icon;
			target2.GetComponent<Image>().sprite = Grand_icon;
		}

		
		if (atama == 6) 
		{
			
			target1vurussay = Modher;
			
			target1.GetComponent<Image>().sprite = Modher_icon;
			target2.GetComponent<Image>().sprite = Modher_icon;
		}

		
		if (atama == 7) 
		{
			
			target1vurussay = Male4;
			
			target1.GetComponent<Image>().sprite = Male4_icon;
			target2.GetComponent<Image>().sprite = Male4_icon;
		}

		
		if (atama == 8) 
		{
			
			target1vurussay = Male3;
			
			target1.GetComponent<Image>().sprite = Male3_icon;
			target2.GetComponent<Image>().sprite = Male3_icon;
		}

		
		if (atama == 9) 
		{
			
			target1vurussay = Male1;
			
			target1.GetComponent<Image>().sprite = Male1_icon;
			target2.GetComponent<Image>().sprite = Male1_icon;
		}

		
		if (atama == 10) 
		{
			
			target1vurussay = Janitor;
			
			target1.GetComponent<Image>().sprite = Janitor_icon;
			target2.GetComponent<Image>().sprite = Janitor_icon;
		}

		
		if (atama == 11) 
		{
			
			target1vurussay = Female2;
			
			target1.GetComponent<Image>().sprite = Female2_icon;
			target2.GetComponent<Image>().sprite = Female2_icon;
		}

		
		if (atama == 12) 
		{
			
			target1vurussay = Female1;
			
			target1.GetComponent<Image>().sprite = Female1_icon;
			target2.GetComponent<Image>().sprite = Female1_icon;
		}


		// Works the same way as the atama chain but sets only target3 and target1vurussay2. The
		// check above normally keeps atama2 different from atama.
		if (atama2 == 1) 
		{
			
			target1vurussay2 = Father;
			target3.GetComponent<Image>().sprite = Father_icon;
			
		}
		
		if (atama2 == 2) 
		{
			
			target1vurussay2 = Reader;
			
			target3.GetComponent<Image>().sprite = Reader_icon;
			
		}
		
		if (atama2 == 3) 
		{
			
			target1vurussay2 = Security1;
			
			target3.GetComponent<Image>().sprite = Security1_icon;
			
		}
		
		if (atama2 == 4) 
		{
			
			target1vurussay2 = Salesman;
			
			target3.GetComponent<Image>().sprite = Salesman_icon;
			
		}
		
		if (atama2 == 5) 
		{
			
			target1vurussay2 = Grand;
			
			target3.GetComponent<Image>().sprite = Grand_icon;
			
		}
		
		
		if (atama2 == 6) 
		{
			
			target1vurussay2 = Modher;
			
			target3.GetComponent<Image>().sprite = Modher_icon;
			
		}
		
		
		if (atama2 == 7) 
		{
			
			target1vurussay2 = Male4;
			
			target3.GetComponent<Image>().sprite = Male4_icon;
			
		}
		
		
		if (atama2 == 8) 
		{
			
			target1vurussay2 = Male3;
			
			target3.GetComponent<Image>().sprite = Male3_icon;
			
		}
		
		
		if (atama2 == 9) 
		{
			
			target1vurussay2 = Male1;
			
			target3.GetComponent<Image>().sprite = Male1_icon;
			
		}
		
		
		if (atama2 == 10) 
		{
			
			target1vurussay2 = Janitor;
			
			target3.GetComponent<Image>().sprite = Janitor_icon;
			
		}
		
		
		if (atama2 == 11) 
		{
			
			target1vurussay2 = Female2;
			
			target3.GetComponent<Image>().sprite = Female2_icon;
			
		}
		
		
		if (atama2 == 12) 
		{
			
			target1vurussay2 = Female1;
			
			target3.GetComponent<Image>().sprite = Female1_icon;
			
		}
		//////////////////////////////// BASILACAK RAKAMLARI TOPLAMA /////////
		
		vurmasayisigoster.text = "" + PlayerPrefs.GetInt("vurmasayisi");
		// The first count appears on two labels and the second on the third label, matching the
		// three target images. The money target is shown twice.
		vurmasayisigoster2.text = "" + PlayerPrefs.GetInt("vurmasayisi");
		vurmasayisigoster3.text = "" + PlayerPrefs.GetInt("vurmasayisi2");
		toplanacakparagoster.text = "" + PlayerPrefs.GetInt("toplanacakpara");
		toplanacakparagoster2.text = "" + PlayerPrefs.GetInt("toplanacakpara");



		
		///////////////////////////////////////////// UÇMA KISIMLARI /////////
		
		if (tekmiciftmikontrol == 1 || tekmiciftmikontrol == 0) {
			// In single view only the first target and the money count. For example, with
			// vurmasayisi = 2 and toplanacakpara = 300, the level ends once target1vurussay ≥ 2
			// and oyunicipara ≥ 300.
			if (target1vurussay >= vurmasayisi && para.oyunicipara >= toplanacakpara && ok) {
				menuanim.SetBool ("Bitti", true);
				audio.PlayOneShot (finalses, 0.9f);
				PlayerPrefs.SetInt ("Level", level + 1);
				// Clearing ok stops the sound and the save from repeating on every later frame.
				ok = false;
				
				//Bitir
			}
			
		}
		
		// The double view also requires the second character's hits.
		if (tekmiciftmikontrol == 2 && target1vurussay >= vurmasayisi && para.oyunicipara >= toplanacakpara && target1vurussay2 >= vurmasayisi2 && ok) {
			
			menuanim.SetBool ("Bitti", true);
			audio.PlayOneShot (finalses, 0.9f);
			PlayerPrefs.SetInt ("Level", level + 1);
			ok = false;
			//Bitir
		}
	
		
		// The Animator's "Menu" bool is set from menukontrol on every frame, so the buttons only
		// need to flip the field.
		if (menukontrol) 
		{
			
			menuanim.SetBool ("Menu", true);
		} 
		else 
		{
			menuanim.SetBool ("Menu", false);
		}
		
		oyunicipara.text = "" + para.oyunicipara;
		
	}
		
	/// <summary>
	/// Plays the click sound and toggles menukontrol in either state. Update passes the new value
	/// to the Animator.
	/// </summary>
	public void menuexitbutton()
	{
		if (menukontrol) 
		{
			audio.PlayOneShot (buttonses, 0.9f);
			menukontrol = false;
		}

		else 
		{
			audio.PlayOneShot (buttonses, 0.9f);
			menukontrol = true;
		}


	}



	/// <summary>
	/// Rerolls every per-level value: the view becomes 1 or 2, the characters 1 to 12, money 200 to
	/// 499, and the hit counts 1 or 2. It also zeroes the collected money before loading the "Menu"
	/// scene.
	/// </summary>
	public void nextlevelbutton()
	{
		audio.PlayOneShot (buttonses, 0.9f);
		PlayerPrefs.SetInt("tekmiciftmi", Random.Range(1,3));
		PlayerPrefs.SetInt("atama", Random.Range(1,13));
		PlayerPrefs.SetInt("atama2", Random.Range(1,13));
		PlayerPrefs.SetInt("toplanacakpara", Random.Range(200,500));
		PlayerPrefs.SetInt("vurmasayisi", Random.Range(1,3));
		PlayerPrefs.SetInt("vurmasayisi2", Random.Range(1,3));
		para.oyunicipara = 0;
		Application.LoadLevel ("Menu");
		
	}
	
	
}
