using UnityEngine;

public class SilverIngotNumber : MonoBehaviour
{
    public GameObject gameManager;
    public StoreSystem shopScript;
    public TextMesh check;
    // Start is called before the first frame update
    void Start()
    {
        check = GetComponent<TextMesh>();
        gameManager = GameObject.FindWithTag("GameController");//must be added in the scene
        shopScript = gameManager.GetComponent<StoreSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt each frame, so a stock of 10 shows "Silver Bars" with "x10" on the next line.
        check.text = "Silver Bars\nx" + shopScript.silverBars.ToString();
    }
}
