/*
 * A trigger pad that lets one player stand on it at a time. The first player to enter is snapped
 * to the pad's height, a swap to the other player is forced, and further swaps are blocked until
 * both players have left. A second player entering while the first is still flagged is sent back
 * to its spawn point. Activate turns the effect off and Deactivate turns it back on, and both keep
 * GameManager.canSwap in step with who is on the pad.
 */
using UnityEngine;

public class BEP : MonoBehaviour, IActivateable
{
    /// <summary>
    /// Whether Player1 or Player2 is inside the trigger. The flag is set on entry unless the other
    /// player is already inside, and cleared on exit.
    /// </summary>
    bool p1;
    bool p2;
    public bool activated = true;
    float hightCorrection = 0.5f;
    public Material Material1;
    public Material Material2;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player1"))
        {
            if (p2)
            {
                other.GetComponent<PlayerControl>().Spawn();
            }
            else
            {
                p1 = true;
                if (activated)
                {
                    other.transform.position = new Vector3(other.transform.position.x, gameObject.transform.position.y + hightCorrection, other.transform.position.z);
                    // Swap must run before canSwap is cleared, because Swap returns at once when
                    // canSwap is false.
                    GameManager.Gm.Swap();
                    GameManager.Gm.canSwap = false;
                }
              
            }
        }

        if (other.gameObject.CompareTag("Player2"))
        {
            if (p1)
            {
                other.GetComponent<PlayerControl>().Spawn();
            }
            else
            {
                p2 = true;
                if (activated)
                {
                    other.transform.position = new Vector3(other.transform.position.x, gameObject.transform.position.y + hightCorrection, other.transform.position.z);
                    GameManager.Gm.Swap();
                    GameManager.Gm.canSwap = false;
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player1"))
        {
            p1 = false;

            
        }

        if (other.gameObject.CompareTag("Player2"))
        {
            p2 = false;
        }

        if (!p1 && !p2)
        {
            GameManager.Gm.canSwap = true;
        }
    }

    public void Activate()
    {
        activated = false;
        GameManager.Gm.canSwap = true;
        GetComponent<MeshRenderer>().material = Material2;
    }

    public void Deactivate()
    {
        activated = true;
        if (p1 || p2)
        {
            GameManager.Gm.canSwap = false;
        }
         
        GetComponent<MeshRenderer>().material = Material1;
    }
}
