/*
 * Shows or hides a platform by switching its MeshRenderer and BoxCollider together through the
 * activation interface. activatedOnStart flips the meaning of both calls: a platform that starts
 * present vanishes on Activate, while one that starts absent is hidden in Start and appears on
 * Activate.
 */
using UnityEngine;

public class ActivatedPlatform : MonoBehaviour, IActivateable
{
    public bool activatedOnStart;

    // Start is called before the first frame update
    void Start()
    {
        if (!activatedOnStart)
        {
            Deactivate();
        }
    }

    public void Activate()
    {
        if (activatedOnStart)
        {
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
          
        }
        else
        {
            GetComponent<MeshRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = true;
           
        }
        
    }

    public void Deactivate()
    {
        if (activatedOnStart)
        {
            GetComponent<MeshRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = true;

        }
        else
        {
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
        }
    }
}
