/*
 * Deactivates every listed object once, in Start, before this object's first Update.
 */
using UnityEngine;

public class ObjectDisabler : MonoBehaviour
{

    public GameObject[] objects;

    void Start()
    {

        for(int a =0; a < objects.Length; a++)
        {
            objects[a].SetActive(false);
        }
    }

    void Update()
    {

    }

}
