/*
 * Sends the player walking to clicked ground. A left click casts a ray from the main camera
 * through the mouse position. If the ray hits a collider on movementMask within 100 units, the hit
 * point is passed to PlayerMotor, which sets it as the navigation destination.
 */
using UnityEngine;

/// <summary>
/// RequireComponent adds a PlayerMotor when one is missing, so the GetComponent in Start finds one.
/// </summary>
[RequireComponent(typeof(PlayerMotor))]
public class PlayerController : MonoBehaviour
{
    public LayerMask movementMask;

    public Camera cam;
    PlayerMotor motor;
    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        motor = GetComponent<PlayerMotor>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
          
            // movementMask limits which layers count as walkable; clicks landing on other layers
            // are ignored.
            if (Physics.Raycast(ray, out hit, 100, movementMask))
            {
                //true if raycast hits something
                motor.MoveToPoint(hit.point);
            }

        }
        if (Input.GetMouseButtonDown(1))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            
          
            if (Physics.Raycast(ray, out hit, 100))
            {
               
            }
           

        }
    }
}
