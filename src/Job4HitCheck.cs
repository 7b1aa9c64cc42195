/*
 * Tracks whether the hammer handle's 2D collider is inside this trigger zone. On a left click or
 * Interact press while it is inside, sets hit on the Job4Difficulty found on the object tagged
 * Slider, which consumes the flag on its next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Job4HitCheck : MonoBehaviour
{
    public GameObject Slider;
    public Job4Difficulty swishscript;
    public bool inTrigger;
    // Start is called before the first frame update
    void Start()
    {
        // Start needs an object tagged Slider in the scene that carries Job4Difficulty.
        Slider = GameObject.FindWithTag("Slider");
        swishscript = Slider.GetComponent<Job4Difficulty>();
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
