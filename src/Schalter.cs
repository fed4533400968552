using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Toggle switch: every entry by either character flips between the on and off events.
/// </summary>
public class Schalter : MonoBehaviour
{
    private Material schalter;
    private bool active;
    public UnityEvent SchalterEventActive; //damit von anderen Funktionen aufgerufen werden kann.
    public UnityEvent SchalterEventDisable;

    // Start is called before the first frame update
    void Start()
    {
        // Per-switch material copy so recoloring does not affect other switches.
        schalter = GetComponent<Renderer>().material;
        schalter.color = Color.red;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player1")|| other.CompareTag("Player2"))
        {
            if (active == false)
            {
                active = true;
                SchalterEventActive.Invoke();
                schalter.color = Color.green;
                
            }
            else 
            {
                active = false;
                SchalterEventDisable.Invoke();
                schalter.color = Color.red;
                
            }
        }
    }
}
