using UnityEngine;
using UnityEngine.UI;

public class destroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Meant for a UI event; the object is removed at the end of the frame.
    /// </summary>
    public void DestroyObject()
    {
        Destroy(gameObject);
    }
}
