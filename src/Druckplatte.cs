/*
 * A pressure plate that turns green and activates the connected object when either player steps on
 * it. It turns red and deactivates that object only once neither player is on it. The connected
 * object must carry an IActivateable component.
 */
using UnityEngine;
using UnityEngine.Events;

public class Druckplatte : MonoBehaviour
{
    public GameObject connected;
    private Material druckplatte;
    bool pressedByPlayer1;
    bool pressedByPlayer2;
    // Start is called before the first frame update
    void Start()
    {
        // Renderer.material gives this renderer its own material instance, so recoloring it leaves
        // other objects that share the material unchanged.
        druckplatte = GetComponent<Renderer>().material;
        druckplatte.color = Color.red;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player1"))
        {
            druckplatte.color = Color.green;
            pressedByPlayer1 = true;
            connected.GetComponent<IActivateable>().Activate();
        }

        if (other.CompareTag("Player2"))
        {
            druckplatte.color = Color.green;
            pressedByPlayer2 = true;
            // If Player1 is already on the plate, this calls Activate a second time.
            connected.GetComponent<IActivateable>().Activate();

        }

    }

    void OnTriggerStay(Collider other)
    {

    }


    void OnTriggerExit(Collider other)
    {

        if (other.CompareTag("Player1"))
        {
            pressedByPlayer1 = false;
            if (!pressedByPlayer1 && !pressedByPlayer2)
            {
                druckplatte.color = Color.red;
                connected.GetComponent<IActivateable>().Deactivate();
            }
        }
        if (other.CompareTag("Player2"))
        {
            pressedByPlayer2 = false;
            if (!pressedByPlayer1 && !pressedByPlayer2)
            {
                druckplatte.color = Color.red;
                connected.GetComponent<IActivateable>().Deactivate();
            }
        }
    }
}
