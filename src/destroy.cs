/*
 * Destroys its own GameObject five seconds after Start; Update is empty.
 */
using UnityEngine;

public class destroy : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject, 5f);
    }

    void Update()
    {

    }
}
