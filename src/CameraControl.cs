/*
 * Keeps a camera rig on the player, turns it with the right stick and pulls the camera in when
 * geometry gets in the way. Update snaps the rig to the player each frame, and FixedUpdate eases
 * its rotation toward the stick angles. LateUpdate then places the camera itself, using the
 * camera-to-player distance recorded in Start as the limit.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public float speed = 0f;

    public GameObject playerRef;
    public GameObject mainCam;
    [HideInInspector]
    public float yangle = 0f;
    float xangle = 0f;
    private GameObject priorFocusedObj;
    float currdistance;
    float maxdistance;
    public Transform standardTrans;
    public LayerMask excludePlayerLayer;
    public LayerMask avoidLayers;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = playerRef.transform.position;
        maxdistance = Vector3.Distance(mainCam.transform.position, playerRef.transform.position);

    }
    void Update()
    {

        transform.position = playerRef.transform.position;
    }
    void FixedUpdate()
    {
        float xtry = transform.rotation.eulerAngles.x - Input.GetAxis("RVertical") * speed;
        // eulerAngles.x lies in 0 to 360, so this allows pitches from -60 (300) up to 35 degrees.
        // For example, 350 passes, while 200 fails and xangle keeps its last value.
        if (xtry <= 35f || xtry >= 300f)
        {
            xangle = transform.rotation.eulerAngles.x - Input.GetAxis("RVertical") * speed;
        }
        yangle = transform.rotation.eulerAngles.y + Input.GetAxis("RHorizontal") * speed;
        // Covers 30 percent of the remaining rotation each physics step instead of snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(xangle, yangle, 0f), 0.3f);

    }

    private void LateUpdate()
    {
        currdistance = Vector3.Distance(mainCam.transform.position, playerRef.transform.position);
        if (currdistance <= maxdistance)
        {
            Collider[] hitColliders = Physics.OverlapSphere(mainCam.transform.position, 0.6f, excludePlayerLayer);
            if (hitColliders.Length != 0)
            {
                Vector3 cameraDirection = standardTrans.position - playerRef.transform.position;
                RaycastHit hit;
                // Casts from the player toward the standard camera spot. On a hit, the camera is
                // placed at the hit point, nudged 0.1 along its own forward.
                if (Physics.Raycast(playerRef.transform.position, cameraDirection, out hit, maxdistance + 0.1f, avoidLayers))
                {
                    print(hit.collider.gameObject.name);
                    mainCam.transform.position = hit.point + (mainCam.transform.forward * 0.1f);
                }
                else
                {
                    mainCam.transform.localPosition = Vector3.zero;
                }
            }
            else
            {
                mainCam.transform.localPosition = Vector3.zero;
            }
        }
        else
        {
            mainCam.transform.localPosition = Vector3.zero;
        }
    }

}
