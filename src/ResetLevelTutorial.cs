/*
 * Shows a tutorial canvas on Activate until the player presses the given button once. The
 * ResetTutorial PlayerPrefs key records that press, so the canvas stays hidden in later sessions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResetLevelTutorial : MonoBehaviour, IActivateable
{
    public string button;

    // Start is called before the first frame update
    void Start()
    {
        Deactivate();
    }
    void Update()
    {
        if (PlayerPrefs.GetInt("ResetTutorial") == 0)
        {
            // The press counts even before the canvas has been shown, since only the key is
            // checked.
            if (Input.GetButtonDown(button))
            {
                StartCoroutine(WaitDeactivate());
            }
           
        }   
    }
    public void Activate()
    {
        Debug.Log("activate");
        if (PlayerPrefs.GetInt("ResetTutorial") == 0)
        {
            GetComponent<Canvas>().enabled = true;
        }
    }

    public void Deactivate()
    {
        GetComponent<Canvas>().enabled = false;
    }

    IEnumerator WaitDeactivate()
    {
        PlayerPrefs.SetInt("ResetTutorial", 1);
        yield return new WaitForSeconds(.1f);
        Deactivate();
    }

}
