/*
 * Timing-bar job with the lightest target. The Slider sweeps over 2 seconds, then over 1 second
 * after 3 hits, and the fifth hit destroys the bar, increments the shop's jobsFinished and reveals
 * the reward button. Hits arrive through the hit flag, and the frame that consumes one plays the
 * hammer sound and holds the bar still.
 */
using UnityEngine;
using UnityEngine.UI;

public class swish : MonoBehaviour
{
    private Slider blackSmithSlider;
    private bool forward;
    private float incValue;
    /// <summary>
    /// timeToCycle is an int here, but dividing the float maxValue by it still gives a float
    /// incValue.
    /// </summary>
    private int timeToCycle =2;
    public AudioSource hammerHit;
    public int successHit = 0;
    public bool hit = false;
    public GameObject doorTrigger;
    public ShopStatus shopScript;
    public GameObject rewardButton;
    // Start is called before the first frame update
    void Start()
    {
        doorTrigger = GameObject.FindWithTag("Doorbell");//must be added in the scene
        shopScript = doorTrigger.GetComponent<ShopStatus>();
        blackSmithSlider = GetComponent<Slider>();
        hammerHit.GetComponent<AudioSource>();
        successHit = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (hit)
        {
            hammerHit.Play();
            successHit++;
            hit = false;
            
            if (successHit ==3)
            {
                timeToCycle = 1;

            }
            if(successHit >= 5)
            {
               // Destroy is deferred until the end of the frame, so the lines below still run.
               Destroy(gameObject);
               shopScript.jobsFinished ++;
               rewardButton.SetActive(true);

            }
            
        }
        else
        {
            incValue = blackSmithSlider.maxValue / timeToCycle;

            if (forward)
            {
                blackSmithSlider.value += incValue * Time.deltaTime;

                if (blackSmithSlider.value == blackSmithSlider.maxValue)
                {
                    forward = false;
                }
            }
            else
            {
                blackSmithSlider.value -= incValue * Time.deltaTime;

                // Slider clamps at minValue, so the bar lands exactly there and this comparison
                // turns it around.
                if (blackSmithSlider.value == blackSmithSlider.minValue)
                {
                    forward = true;
                }
            }
        }
    }
}
