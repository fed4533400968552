/*
 * Launches a body with a fixed velocity. The first collider to enter is moved to launchPoint and
 * launched, and while the active player stays inside, it is launched again every physics step.
 */
using UnityEngine;

public class Katapult : MonoBehaviour
{ 
    public float xVelocity;
    public float yVelocity;
    public float zVelocity;
    public GameObject launchPoint;
    bool occupied;
    private Rigidbody otherRigidbody;
    void OnTriggerEnter(Collider other)
    {
        if(!occupied)
        {
        occupied = true;
        other.transform.position = launchPoint.transform.position;
        otherRigidbody = other.gameObject.GetComponent<Rigidbody>();
        Jump();
        }
    }

    void OnTriggerStay(Collider other)
    {
        occupied = true;
        if(other.gameObject.GetComponentInParent<PlayerManager>() == GameManager.Gm.activePlayer)
        {
            otherRigidbody = other.gameObject.GetComponent<Rigidbody>();
            Jump();
        }
    }
    void OnTriggerExit(Collider other)
    {
        occupied= false;
    }

    void Jump()
    {
            // launched makes PlayerControl stop overriding the velocity until the player touches
            // ground again.
            otherRigidbody.gameObject.GetComponent<PlayerControl>().launched = true;
        
            otherRigidbody.velocity= new Vector3(xVelocity, yVelocity, zVelocity);
    }

}
