using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a tutorial image on Activate until the given button is pressed; then active is cleared, so
/// this instance never shows it again.
/// </summary>
public class ShowUITutorial : MonoBehaviour, IActivateable
{
    public string button;
    public bool active=true;
    // Start is called before the first frame update
    void Start()
    {
        Deactivate();
    }
    void Update()
    {
        if(active)
        {
            if(Input.GetButtonDown(button))
                {
                    StartCoroutine(WaitDeactivate());   
                }
        }
    } 
    public void Activate()
    {
        if(active)
        {
            GetComponent<Image>().enabled = true;
        }
    }

    public void Deactivate()
    {
        GetComponent<Image>().enabled = false;
    }

    IEnumerator WaitDeactivate()
    {
        // A press while active hides the image after 0.1 seconds, even if it was never shown.
        yield return new WaitForSeconds(.1f);
        Deactivate();
        active = false;
    }
}
