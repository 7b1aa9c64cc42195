/*
 * Tracks whether the hammer handle's 2D collider is inside this trigger zone. On a left click or
 * Interact press while it is inside, sets hit on the swish component found on the object tagged
 * Slider, which consumes the flag on its next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class hitcheck : MonoBehaviour
{
    public GameObject swish;
    public swish swishscript;
    public bool inTrigger;
    // Start is called before the first frame update
    void Start()
    {
        // Start needs an object tagged Slider in the scene that carries swish.
        swish = GameObject.FindWithTag("Slider");
        swishscript = swish.GetComponent<swish>();
    }

   
    // Update is called once per frame
    void Update()
    {
        
        if ((inTrigger == true) && (Input.GetMouseButtonDown(0) || Input.GetButtonDown("Interact")))
        { 
            Debug.Log("Hit Success Point");
            swishscript.hit = true;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "hammerHandle")
        {
            inTrigger = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "hammerHandle")
        {
            inTrigger = false;
            
        }
    }
}
