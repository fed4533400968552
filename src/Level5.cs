/*
 * Counts active inputs and fires a piston event from the new value on every change.
 */
using UnityEngine;
using UnityEngine.Events;

public class Level5 : MonoBehaviour 
{
    public UnityEvent DisablePiston;
    public UnityEvent ActivatePiston;

    private int _counter;
    public int Counter
    {
        get 
        {
            return _counter;
        }
        set 
        {
            _counter = value;
            // Exactly 0 fires DisablePiston, and any value from 1 up fires ActivatePiston again,
            // so going from 2 to 1 re-fires activation. A negative count fires neither.
            if (_counter == 0) 
            {
                DisablePiston.Invoke();
            }
            if (_counter >= 1) 
            {
                ActivatePiston.Invoke();
            }
        }
    }

    //Ein- & Ausschalter fuer Kolben Level5
    public void AddToCounter() 
    {
        Counter++;
    }

    public void SubFromCounter()
    {
        Counter--;
    }
}
