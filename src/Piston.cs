/*
 * Extends or retracts a piston along currDist, which stays between 0 and distance, moving this
 * object up by each frame's change and stretching Bolt to match. Activate sets it extending and
 * Deactivate sets it retracting. While it extends, players found in attachArea are parented to
 * that area so they ride along; otherwise the area's children are detached.
 */
using UnityEngine;

public class Piston : MonoBehaviour, IActivateable
{
    public float speed = 1f;
    public float distance = 2f;
    
    public Transform Bolt;
    float currDist;

    Collider[] attachedPlayers;

    public BoxCollider attachArea;
    public LayerMask playerLayer;
    bool moving=false;
    bool extending=false;

    
    public void Update()
    {
        // lastDist keeps the previous value so that only this frame's change is applied below;
        // that change is zero while idle.
        float lastDist = currDist;
            attachedPlayers = Physics.OverlapBox(transform.TransformPoint(attachArea.center), attachArea.size/3, transform.rotation, playerLayer);
        if (moving)
        {
            if (extending)
            {
                // With speed 1 and distance 2, full travel takes two seconds, and the last step is
                // clamped to exactly 2.
                currDist += speed * Time.deltaTime;

                if (currDist > distance)
                {
                    currDist = distance;
                    moving = false;
                }
                

                for (int i = 0; i < attachedPlayers.Length; i++)
                {
                    attachedPlayers[i].GetComponentInParent<PlayerManager>().gameObject.transform.parent = attachArea.transform;
                }
            }
            else
            {
                currDist -= speed * Time.deltaTime;

                if (currDist < 0)
                {
                    currDist = 0;
                    moving = false;
                }
                // DetachChildren releases every child of attachArea, not only players.
                attachArea.transform.DetachChildren();
            }
        }
        else
        {
        attachArea.transform.DetachChildren();
        }
        gameObject.transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y + (currDist - lastDist),transform.localPosition.z);
            Bolt.localPosition = new Vector3(Bolt.localPosition.x,Bolt.localPosition.y + ((currDist - lastDist)/2),Bolt.localPosition.z);
        Bolt.localScale = new Vector3(0.2f, transform.localScale.y + currDist, 0.2f);

    }

    public void Activate()
    {
        moving = true;
        if (extending == false)
        {

            extending = true;
        }
    }

    public void Deactivate()
    {
        moving = true;
        if (extending)
        {
            extending = false;
        }
    }
}
