/*
 * Shows the equipped weapon's sprite on the attached Button by reading the PlayerPrefs key
 * silahlar, which butoncontrol's buttons write. RequireComponent guarantees the Button that Start
 * caches.
 */
using UnityEngine;
using UnityEngine.UI;



[RequireComponent(typeof(Button))]
public class spritecontrol : MonoBehaviour
{
    public Sprite bicak;
    public Sprite sopa;
    public Sprite dikenlisopa;
    public Sprite balta;
    public Sprite balyoz;
    Button button;
    int silahkodu;


    void Start()
    {
        button = GetComponent<Button>();

    }

    // Update is called once per frame
    void Update()
    {

        // Read every frame. Codes 0 to 4 pick a sprite; any other value keeps the last override.
        silahkodu = PlayerPrefs.GetInt("silahlar");

        if (silahkodu == 0)
        {
            button.image.overrideSprite = bicak;
        }

        if (silahkodu == 1)
        {
            button.image.overrideSprite = sopa;
        }
        if (silahkodu == 2)
        {
            button.image.overrideSprite = dikenlisopa;
        }

        if (silahkodu == 3)
        {
            button.image.overrideSprite = balta;
        }
        if (silahkodu == 4)
        {
            button.image.overrideSprite = balyoz;
        }
    }
}
