using UnityEngine;
using UnityEngine.UI;

public class startJob : MonoBehaviour
{
    public GameObject acceptJobPanel;
    public GameObject doJobPanel;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Hides the accept panel and shows the job panel; both fields must be set.
    /// </summary>
    public void StartJob()
    {
        acceptJobPanel.SetActive(false);
        doJobPanel.SetActive(true);
    }
}
