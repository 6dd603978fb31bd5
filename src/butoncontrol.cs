/*
 * Drives the player's weapon and clothing buttons and the attack action. The equipped weapon is
 * stored as an integer under the PlayerPrefs key silahlar: the five weapon buttons write 0 to 4,
 * and Update reads it back every frame to show only the matching weapon object and to put the
 * GenelPara value into the para text. vurus enables every weapon BoxCollider and raycasts from the
 * camera to send ApplyDamage to whatever it hits. It then sets one random vurN animator bool and
 * schedules VurusIptal to switch the colliders off two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;


public class butoncontrol : MonoBehaviour
{

    public GameObject bicak;
    public GameObject sopa;
    public GameObject civilisopa;
    public GameObject balta;
    public GameObject balyoz;
    int silahkodu;
    public bool Cloth1;
    public bool Cloth2;
    public Animator karakter;
    Animator anim;
    public Text para;
    public AudioClip buttonses;
    AudioSource audio;


    void Start()
    {

        audio = GetComponent<AudioSource>();
        // Weapon colliders start off and are switched on only for the two seconds after each
        // vurus.
        bicak.GetComponent<BoxCollider>().enabled = false;
        sopa.GetComponent<BoxCollider>().enabled = false;
        civilisopa.GetComponent<BoxCollider>().enabled = false;
        balta.GetComponent<BoxCollider>().enabled = false;
        balyoz.GetComponent<BoxCollider>().enabled = false;
        anim = karakter.GetComponent<Animator>();


    }

    void Update()
    {
        // GetInt returns 0 for a missing key, so a first run shows 0 and selects weapon code 0.
        para.text = string.Empty + PlayerPrefs.GetInt("GenelPara");
        silahkodu = PlayerPrefs.GetInt("silahlar");

        // Each code activates exactly one weapon. A stored value outside 0 to 4 matches no branch
        // and leaves the last activation as it was.
        if (silahkodu == 0)
        {

            bicak.SetActive(true);
            sopa.SetActive(false);
            civilisopa.SetActive(false);
            balta.SetActive(false);
            balyoz.SetActive(false);
        }


        if (silahkodu == 1)
        {

            bicak.SetActive(false);
            sopa.SetActive(true);
            civilisopa.SetActive(false);
            balta.SetActive(false);
            balyoz.SetActive(false);

        }
        if (silahkodu == 2)
        {

            bicak.SetActive(false);
            sopa.SetActive(false);
            civilisopa.SetActive(true);
            balta.SetActive(false);
            balyoz.SetActive(false);

        }
        if (silahkodu == 3)
        {

            bicak.SetActive(false);
            sopa.SetActive(false);
            civilisopa.SetActive(false);
            balta.SetActive(true);
            balyoz.SetActive(false);

        }
        if (silahkodu == 4)
        {

            bicak.SetActive(false);
            sopa.SetActive(false);
            civilisopa.SetActive(false);
            balta.SetActive(false);
            balyoz.SetActive(true);

        }

    }

    /// <summary>
    /// Each weapon button only saves its code. The visible swap happens on the next Update, both
    /// here and in spritecontrol, which reads the same key.
    /// </summary>
    public void bicakbutton()
    {
        audio.PlayOneShot(buttonses, 0.9f);
        PlayerPrefs.SetInt("silahlar", 0);
        
    }
    public void sopabuton()
    {
        audio.PlayOneShot(buttonses, 0.9f);
        PlayerPrefs.SetInt("silahlar", 1);
        
    }

    public void civilisopabutton()
    {
        audio.PlayOneShot(buttonses, 0.9f);
        PlayerPrefs.SetInt("silahlar", 2);
        
    }
    public void baltabutton()
    {
        audio.PlayOneShot(buttonses, 0.9f);
        PlayerPrefs.SetInt("silahlar", 3);
        
    }
    public void balyozbutton()
    {
        audio.PlayOneShot(buttonses, 0.9f);
        PlayerPrefs.SetInt("silahlar", 4);
        
    }




    /// <summary>
    /// Toggles the Outerwear renderer found by path under Robbert. Cloth1 tracks its state, so the
    /// starting value of Cloth1 decides whether the first click hides or shows it.
    /// </summary>
    public void giysi1()
    {
        if (Cloth1 == true)
        {
            audio.PlayOneShot(buttonses, 0.9f);
            GameObject.Find("Robbert/Old_man_low_1/Outerwear").GetComponent<Renderer>().enabled = false;
            Cloth1 = false;
        }
        else
        {
            audio.PlayOneShot(buttonses, 0.9f);
            GameObject.Find("Robbert/Old_man_low_1/Outerwear").GetComponent<Renderer>().enabled = true;
            Cloth1 = true;
        }

    }

    /// <summary>
    /// Same toggle for the PantsLow renderer, tracked by Cloth2.
    /// </summary>
    public void giysi2()
    {
        if (Cloth2 == true)
        {
            audio.PlayOneShot(buttonses, 0.9f);
            GameObject.Find("Robbert/Old_man_low_1/PantsLow").GetComponent<Renderer>().enabled = false;
            Cloth2 = false;
        }
        else
        {
            audio.PlayOneShot(buttonses, 0.9f);
            GameObject.Find("Robbert/Old_man_low_1/PantsLow").GetComponent<Renderer>().enabled = true;
            Cloth2 = true;
        }

    }



    public void vurus()
    {

        // All five colliders are enabled, though Update keeps only the selected weapon's object
        // active.
        bicak.GetComponent<BoxCollider>().enabled = true;
        sopa.GetComponent<BoxCollider>().enabled = true;
        civilisopa.GetComponent<BoxCollider>().enabled = true;
        balta.GetComponent<BoxCollider>().enabled = true;
        balyoz.GetComponent<BoxCollider>().enabled = true;

        // The integer Range excludes 9, so sec is 1 to 8 and each value matches one vurN bool
        // below.
        int sec = Random.Range(1, 9);

        // 1. Shoot raycast
        Ray r = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.6f, 0));

        // The debug line is drawn 100 units long, while the raycast below only reaches 8.
        Debug.DrawRay(r.origin, r.direction * 100, Color.red);

        RaycastHit hit;
        // Viewport point (0.5, 0.6) is centered horizontally and slightly above the middle; only
        // colliders within 8 units count as hits.
        if (Physics.Raycast(r, out hit, 8.0f))
        {

            // ApplyDamage receives 5, but DamageManager ignores the value and subtracts 10.
            // DontRequireReceiver lets hits on objects without that method pass without error.
            Debug.Log("We hit:" + hit.collider.name);

            // Note that SendMessage will slow down the game,
            // providing a more elegant solution would be getting the enemy
            // script in the start of the program and storing it.
            hit.collider.gameObject.SendMessage("ApplyDamage", 5, SendMessageOptions.DontRequireReceiver);
            // This tag check only logs; damage is sent whatever the tag.
            if (hit.collider.tag == "Enemy")
            {
                Debug.Log("We hit a badguy");
            }
        }

      
      
            // Bools set here stay true until vurusiptal clears them; the Invoke below does not
            // reset them.
            if (sec == 1)
            {
                karakter.SetBool("vur1", true);
            }
            if (sec == 2)
            {
                karakter.SetBool("vur2", true);
            }
            if (sec == 3)
            {
                karakter.SetBool("vur3", true);
            }
            if (sec == 4)
            {
                karakter.SetBool("vur4", true);
            }
            if (sec == 5)
            {
                karakter.SetBool("vur5", true);
            }
            if (sec == 6)
            {
                karakter.SetBool("vur6", true);
            }
            if (sec == 7)
            {
                karakter.SetBool("vur7", true);
            }
            if (sec == 8)
            {
                karakter.SetBool("vur8", true);
            }

            // Invoke matches the name exactly, so this runs the private VurusIptal, which turns
            // colliders off, not the public vurusiptal. Each vurus schedules its own call.
            Invoke("VurusIptal", 2f);

        
        
    }
    /// <summary>
    /// Resets all eight attack bools that vurus sets.
    /// </summary>
    public void vurusiptal()
    {

        karakter.SetBool("vur1", false);
        karakter.SetBool("vur2", false);
        karakter.SetBool("vur3", false);
        karakter.SetBool("vur4", false);
        karakter.SetBool("vur5", false);
        karakter.SetBool("vur6", false);
        karakter.SetBool("vur7", false);
        karakter.SetBool("vur8", false);
    }
    /// <summary>
    /// Returns every weapon collider to the off state that Start set.
    /// </summary>
    private void VurusIptal()
    {
        bicak.GetComponent<BoxCollider>().enabled = false;
        sopa.GetComponent<BoxCollider>().enabled = false;
        civilisopa.GetComponent<BoxCollider>().enabled = false;
        balta.GetComponent<BoxCollider>().enabled = false;
        balyoz.GetComponent<BoxCollider>().enabled = false;
    }

}
