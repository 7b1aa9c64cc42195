/*
 * Holds the shop's bar, ore, log and gold counts as public fields that other scripts read and
 * change. Writes storeGold into two UI Text labels, one with a prefix and GP suffix and one
 * showing the bare number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UIElements;
using Text = UnityEngine.UI.Text;

public class StoreSystem : MonoBehaviour
{

    public int bronzeBars = 10;
    public int ironBars = 10;
    public int silverBars = 10;
    public int goldBars = 10;

    public int TinOre = 0;
    public int CopperOre = 0;

    public int WoodLogs = 0;
    public int storeGold = 5000;

    // Start is called before the first frame update
    void Start()
    {
        StoreGoldText.text = "Shop Gold: " + storeGold.ToString() + " GP";
        GameplayStoreGoldText.text = storeGold.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshing every frame keeps both labels in step with any change to storeGold made
        // elsewhere.
        StoreGoldText.text = "Shop Gold: " + storeGold.ToString() + " GP";
        GameplayStoreGoldText.text = storeGold.ToString();
    }

    public Text StoreGoldText;
    public Text GameplayStoreGoldText;
    
}
