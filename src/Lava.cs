/*
 * A hazard that sends Player1 or Player2 back to its spawn point on contact and destroys the
 * Collider of anything else that enters. Activate and Deactivate switch its mesh and collider, and
 * activatedByDefault inverts which of the two hides it.
 */
using UnityEngine;

public class Lava : MonoBehaviour, IActivateable
{
    public Transform spawnPoint1;
    public Transform spawnPoint2;
    public bool activatedByDefault=true;
    private float timer;
    public int respawnTimer;
    bool dead1;
    bool dead2;
    Collider player1;
    Collider player2;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player1"))
        {
            player1 = other;
            player1.GetComponent<PlayerControl>().Spawn();
            dead1 = true;
        }else
        if(other.CompareTag("Player2"))
        {
        player2 = other;
        player2.GetComponent<PlayerControl>().Spawn();
        dead2 = true;
        }else{
                // Destroy on a Collider removes only that component; the GameObject stays.
                Destroy(other);
            }
    }

    void Update()
    {
       // The timer counts while a dead flag is set, with Player1 checked first, and returns to 0
       // once it passes respawnTimer seconds.
       if(dead1)
       {
           timer += Time.deltaTime;
           if (timer > respawnTimer)
           {
               timer = 0;
               return;
               
           }
           
           
       }else if (dead2)
       {
           timer += Time.deltaTime;
           if (timer > respawnTimer)
           {
               timer = 0;
           }
       }
    }

    public void Activate()
    {
        GetComponent<MeshRenderer>().enabled = !activatedByDefault;
        GetComponent<BoxCollider>().enabled = !activatedByDefault;
    }

    public void Deactivate()
    {
        GetComponent<MeshRenderer>().enabled = activatedByDefault;
        GetComponent<BoxCollider>().enabled = activatedByDefault;
    }
}
