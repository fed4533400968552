/*
 * Opens and closes a door by toggling its box collider and the Animator's DoorOpen flag together;
 * the Animator is cached in Start.
 */
using UnityEngine;


public class Door : MonoBehaviour, IActivateable
{

    private Animator doorAnim;

     void Start()
    {
        doorAnim = GetComponent<Animator>();
    }
    

    public void Activate()
    {
        GetComponent<BoxCollider>().enabled = false;
        doorAnim.SetBool("DoorOpen", true);
    }

    public void Deactivate()
    {
        GetComponent<BoxCollider>().enabled = true;
        doorAnim.SetBool("DoorOpen", false);
    }
}
