/*
 * Moves a platform back and forth between pos1 and pos2 while active, and carries any player
 * touching it along by the same step.
 */
using UnityEngine;

public class MoveablePlatform : MonoBehaviour, IActivateable
{
  public Vector3 pos1;
  public Vector3 pos2;
    Vector3 movement;
  public float speed = 5.0f;
  bool back;
  bool active;
  // Start is called before the first frame update
  void Start()
  {
  }

  void FixedUpdate()
  {
      // The step is reset first so that riders get no push on steps where the platform is
      // inactive.
      movement=Vector3.zero;
      if(!active)
      {
            return;
      }


    if(back)
    {
            movement = Time.deltaTime * (speed * (pos1 - transform.position).normalized);
                 // With speed 5 and a 0.02 physics step, each move is 0.1, small enough to land
                 // inside the 0.2 margin before the direction flips.
                 if(Vector3.Distance(transform.position, pos1)<0.2)
                    {
                        back=false;
                    }
    }else{
        movement = Time.deltaTime * (speed * (pos2 - transform.position).normalized);
                if(Vector3.Distance(transform.position, pos2)<0.2)
                    {
                        back=true;
                    }                              
    }
    transform.position += movement;
  }
  
    void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag.StartsWith ("Player")) {
            other.transform.position += movement;
        }
     
 
    }
  
  
    public void Activate()
    {
        active=true;
    }

    public void Deactivate()
    {
        active=false;
    }
    
}
