/*
 * Drives a player's Rigidbody from input: Update reads the axes, and FixedUpdate runs movement and
 * jumping. Movement is skipped while launched is set, which a launcher sets and Grounded clears,
 * so an outside velocity is not overwritten until the player lands. The body turns to face the
 * camera's yaw, and Spawn moves it back to spawnPoint.
 */
using System;
using UnityEngine;


public class PlayerControl : MonoBehaviour
{

    [Serializable]
    public class MoveSettings
    {
        public LayerMask ground;
        public float runVelocity = 12.0f;
        public float rotateVelocity = 100.0f;
        public float jumpVelocity = 8.0f;
        public float distanceToGround = 1.3f;
        
    }

    [Serializable]
    public class InputSettings
    {
        public string FORWARD_AXIS = "Vertical";
     
        public string SIDEWAYS_AXIS = "Horizontal";
       
        public string TURN_AXIS = "Mouse X";

        public string JUMP_AXIS = "Jump";

    }

    public MoveSettings moveSettings;
    public InputSettings inputSettings;

    public Transform cam;

    Rigidbody playerRigidbody;
    Vector3 velocity = Vector3.zero;
    Quaternion targetRotation;

    float forwardInput, sidewaysInput, turnInput, jumpInput;

    public Transform spawnPoint;

    public bool launched=false;

    Rigidbody rigidbody1;



    // Start is called before the first frame update
    void Start()
    {
        rigidbody1 = gameObject.GetComponent<Rigidbody>();
    }

    void Awake()
    {
        transform.position = spawnPoint.position;
        velocity = Vector3.zero;
        forwardInput = sidewaysInput = turnInput = jumpInput = 0;
        targetRotation = transform.rotation;
         // playerRigidbody here and rigidbody1 in Start hold the same Rigidbody component.
         playerRigidbody = gameObject.GetComponent<Rigidbody>();
    }

    void Update()
    {
        GetInput();
    }

    void FixedUpdate()
    {
        Run();
        Jump();
    }

    void GetInput()
    {
        // An empty axis name skips the read and leaves that input at its last value, which starts
        // at 0 from Awake.
        if(inputSettings.FORWARD_AXIS.Length>0)
        {
            forwardInput = Input.GetAxis(inputSettings.FORWARD_AXIS);
        }

        if(inputSettings.SIDEWAYS_AXIS.Length>0)
        {
            sidewaysInput = Input.GetAxis(inputSettings.SIDEWAYS_AXIS);
        }
        if(inputSettings.TURN_AXIS.Length>0)
        {
            turnInput = Input.GetAxis(inputSettings.TURN_AXIS);
        }
        if(inputSettings.JUMP_AXIS.Length>0)
        {
            // GetAxisRaw gives the unsmoothed value, so a press is nonzero at once.
            jumpInput = Input.GetAxisRaw(inputSettings.JUMP_AXIS);
        }
    }
    void Run()
    {
        if(!launched)
        {
        
        velocity.z = forwardInput * moveSettings.runVelocity;
       
        velocity.x = sidewaysInput *moveSettings.runVelocity;

        velocity.y = playerRigidbody.velocity.y;
        
        // On the ground, velocity is set outright. In the air, only 1/15 of the gap in x and z is
        // closed per step, so moving from 0 toward 12 gives 0.8, while y keeps its current value.
        if(Grounded())
        {
        rigidbody1.velocity = transform.TransformDirection(velocity);
        }else
        {
        rigidbody1.velocity = new Vector3(Vector3.Lerp(rigidbody1.velocity, transform.TransformDirection(velocity), 1f / 15f).x,velocity.y, Vector3.Lerp(rigidbody1.velocity, transform.TransformDirection(velocity), 1f / 15f).z);
        }

        Vector3 cameraAngles = cam.rotation.eulerAngles;
        cameraAngles.x = 0;
        cameraAngles.z = 0;
        transform.rotation = Quaternion.Euler(cameraAngles);   

        }
    }

    int jumpin = 0;
    void Jump()
    {
        // Jumping is checked only on every sixth physics step: five calls just count up, and the
        // sixth tests input and resets the count.
        if(jumpin<5)
        {
            jumpin+=1;
            return;
        }
        if(jumpInput!=0&&Grounded()){ 
            playerRigidbody.velocity = new Vector3(playerRigidbody.velocity.x, moveSettings.jumpVelocity,playerRigidbody.velocity.z);
       }
       jumpin = 0;
 
    }

    public bool Grounded()
    {
        bool grounded;
        // Any hit also clears launched, which is why OnCollisionEnter calls this on contact.
        if(Physics.Raycast(transform.position, Vector3.down, moveSettings.distanceToGround,moveSettings.ground))
        {
            launched = false;
            grounded = true;
            
        }
        else grounded = false;
        return grounded;
    }
    

    public void Spawn()
    {
        // Only the position is reset; the Rigidbody keeps its velocity.
        transform.position=spawnPoint.position;
    }
    public void OnCollisionEnter(Collision collision)
    {
        Grounded();
    }
    

}
