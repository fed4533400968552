/*
 * Activates the canvas object's IActivateable component whenever anything enters this trigger.
 */
using UnityEngine;

public class JumpTutorialTrigger : MonoBehaviour
{
  public GameObject canvas;
    public void OnTriggerEnter()
    {
        canvas.GetComponent<IActivateable>().Activate();
    }

}
