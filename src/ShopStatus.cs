using UnityEngine;

/// <summary>
/// Sits on the Doorbell; the forge scripts count each finished job here.
/// </summary>
public class ShopStatus : MonoBehaviour
{
    public int jobsFinished = 0;
}
