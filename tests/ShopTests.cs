/*
 * Checks the shop's camera, player movement, store text, door prompt, job panel, reward button and
 * menu buttons. Each test builds a new Shop and feeds input through Input's setters, then Steps
 * frames.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    static void Steps(Shop shop, int frames)
    {
        for (int frame = 0; frame < frames; frame++) shop.Step();
    }

    /// <summary>
    /// A press lasts one frame, so Click sets the position and button and then runs exactly that
    /// one Step.
    /// </summary>
    static void Click(Shop shop, float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.PressMouseButton(0);
        shop.Step();
    }

    [Fact]
    public void CameraZoomsWithinItsLimitsAndTurnsAroundThePlayer()
    {
        var shop = new Shop(null);
        var toCamera = new System.Func<Vector3>(() => shop.camera.transform.position - shop.player.transform.position);
        foreach (var axis in new[] { "Mouse ScrollWheel", "Vertical" })
        {
            Input.SetAxis(axis, 1);
            Steps(shop, 40);
            // The camera starts 10√2 ≈ 14.14 from the player. Forty frames of zooming in bring it
            // to the near limit, 5√2 ≈ 7.07, and forty of zooming out bring it to the far limit,
            // 15√2 ≈ 21.21.
            Assert.Equal(5 * System.Math.Sqrt(2), toCamera().magnitude, 0.01);
            Input.SetAxis(axis, -1);
            Steps(shop, 40);
            Assert.Equal(15 * System.Math.Sqrt(2), toCamera().magnitude, 0.01);
            Input.SetAxis(axis, 0);
        }

        // 100 degrees a second for 0.9 seconds turns the camera from behind the player to its side.
        Input.SetAxis("Horizontal", 1);
        Steps(shop, 45);
        // After a quarter turn, the offset (0, 15, -15) from the far zoom becomes (15, 15, 0).
        Assert.Equal(15, toCamera().x, 0.01);
        Assert.Equal(15, toCamera().y, 0.01);
        Assert.Equal(0, toCamera().z, 0.01);
    }

    [Fact]
    public void LeftClickOnTheGroundWalksThePlayerThereAndAMissDoesNot()
    {
        var shop = new Shop(null);
        // The screen's centre looks 2 units above the player from 10 up and 10 back: the ground
        // under it lies 2.5 ahead.
        Click(shop, 400, 300);
        Steps(shop, 50);
        Assert.Equal(2.5, shop.player.transform.position.z, 0.01);
        Assert.Equal(0, shop.player.transform.position.x, 0.01);

        // Layer 0 lies outside the player's mask of 256, so this click hits no ground and the
        // player stays where it was.
        shop.ground.layer = 0;
        Click(shop, 600, 100);
        Steps(shop, 50);
        Assert.Equal(2.5, shop.player.transform.position.z, 0.01);
        Assert.Equal(0, shop.player.transform.position.x, 0.01);
    }

    [Fact]
    public void StoreShowsItsGoldAndSilverBars()
    {
        var shop = new Shop(null);
        shop.Step();
        var store = shop.store.GetComponent<StoreSystem>();
        Assert.Equal("Shop Gold: 5000 GP", store.StoreGoldText.text);
        Assert.Equal("5000", store.GameplayStoreGoldText.text);
        Assert.Equal("Silver Bars\nx10", shop.silver.GetComponent<TextMesh>().text);

        store.storeGold = 4200;
        store.silverBars = 3;
        shop.Step();
        Assert.Equal("Shop Gold: 4200 GP", store.StoreGoldText.text);
        Assert.Equal("4200", store.GameplayStoreGoldText.text);
        Assert.Equal("Silver Bars\nx3", shop.silver.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void PromptShowsWhileThePlayerStaysAtTheDoor()
    {
        var shop = new Shop(null);
        // A collider whose object is not the player must not show the prompt.
        shop.door.SendMessage("OnTriggerStay", new GameObject("Cat").AddComponent<Collider>());
        Assert.False(shop.prompt.activeSelf);

        // At the door the distance is 0, within the 1.5 reach, so Step sends OnTriggerStay.
        shop.player.transform.position = shop.door.transform.position;
        shop.Step();
        Assert.True(shop.prompt.activeSelf);

        // At the origin the player is 5 from the door, beyond the reach, so Step sends
        // OnTriggerExit.
        shop.player.transform.position = new Vector3(0, 0, 0);
        shop.Step();
        Assert.False(shop.prompt.activeSelf);
    }

    [Fact]
    public void AcceptShowsTheJobPanel()
    {
        var shop = new Shop(null);
        shop.Press("accept");
        Assert.False(shop.acceptPanel.activeInHierarchy);
        Assert.True(shop.jobPanel.activeInHierarchy);
    }

    [Fact]
    public void RewardButtonIsRemovedAtTheEndOfTheFrame()
    {
        var shop = new Shop(null);
        shop.rewardButton.GetComponent<destroy>().DestroyObject();
        // Destroy only queues the object, and Host.Frame removes it at the end of the next Step.
        Assert.Contains(shop.rewardButton, Host.objects);
        shop.Step();
        Assert.DoesNotContain(shop.rewardButton, Host.objects);
    }

    [Fact]
    public void QuitStopsTheHostAndMenuLoadsTheMainMenu()
    {
        var shop = new Shop(null);
        shop.Press("quit");
        Assert.True(Host.quitRequested);

        shop.Press("menu");
        Assert.Equal("MainMenu", Host.loadedScene);
        // LoadScene cleared Host.objects, so no Player is found.
        Assert.Null(GameObject.FindWithTag("Player"));
    }
}
