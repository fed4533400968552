/*
 * Marks a goal as reached while a player overlaps it, reports each change to GameManager's
 * GoalCount and switches the material to match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[SelectionBase]
public class Goal : MonoBehaviour
{
    public BoxCollider area;      
    public LayerMask playerlayer;
    public Material notActivatedM;
    public Material activatedM;
    public MeshRenderer goalRenderer;
    private bool _goalactivated;


    public bool GoalActivated
    { 
        set {
            // Only a change of state touches the count, so a player standing on the goal adds one
            // once, and leaving takes it back.
            if(_goalactivated && !value)
            {
               ChangeApperance(value); 
               GameManager.Gm.GoalCount--;
            }
            else if(!_goalactivated & value)
            {
                ChangeApperance(value);
                GameManager.Gm.GoalCount++;
               
            }
            _goalactivated=value;
        }
    }
   
    // Update is called once per frame
    void Update()
    {
        // area.size/3 serves as half extents, so the checked box is two thirds of the collider on
        // each axis; a size of 3 gives a box 2 wide.
        Collider[] hitColliders = Physics.OverlapBox(transform.TransformPoint(area.center), area.size/3, transform.rotation, playerlayer);
        if (hitColliders.Length != 0)
        {
            GoalActivated = true;
        }
        else
        {
        GoalActivated = false;
        }
    }
        public void ChangeApperance(bool activated)
        {
            if(activated)
            {
                goalRenderer.material = activatedM;
                return;
            }
            goalRenderer.material = notActivatedM;
        }
}
