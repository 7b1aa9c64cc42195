using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no behaviour; attaching it changes nothing at runtime.
/// </summary>
public class finishjobtwo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
