/*
 * Switches a player between a frozen cube and a controllable sphere. Freezing saves the velocity,
 * makes the Rigidbody kinematic and disables PlayerControl. Unfreezing adds the saved velocity
 * back, so motion resumes after a swap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[SelectionBase]
public class PlayerManager : MonoBehaviour
{
    public Rigidbody rb;
    public GameObject cameracontrol;
    public PlayerControl pc;
    Vector3 savedVelocity;
    public BoxCollider cubecol;
    public SphereCollider spherecol;
    public GameObject cubemesh;
    public GameObject spheremesh;
    

    public void ChangeVPToFrozen()
    {
        // The velocity is read before the body turns kinematic, while it still holds its moving
        // value.
        savedVelocity = rb.velocity;
        rb.constraints = RigidbodyConstraints.FreezeAll;
        rb.isKinematic = true;
        pc.enabled =false;
        cubemesh.SetActive(true);
        spheremesh.SetActive(false);
        cubecol.enabled = true;
        spherecol.enabled = false;

    }

    public void ChangeVPToBlobb()
    {
        rb.constraints = RigidbodyConstraints.FreezeRotation;
        rb.isKinematic = false;
        rb.velocity += savedVelocity;
        pc.enabled =true;
        cubemesh.SetActive(false);
        spheremesh.SetActive(true);
        cubecol.enabled = false;
        spherecol.enabled = true;

    }
    public void SetCamera(bool state)
    {
        cameracontrol.SetActive(state);
    }
}
