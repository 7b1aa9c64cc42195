using UnityEngine;
using UnityEngine.UI;

public class showUI : MonoBehaviour
{
    public GameObject rmbButton;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs every physics step while the Player stays inside.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.tag == "Player")
        {
            rmbButton.SetActive(true);
        }
    }

    /// <summary>
    /// Fires for any collider leaving, not only the Player.
    /// </summary>
    void OnTriggerExit()
    {
        rmbButton.SetActive(false);
    }
}
