/*
 * Plays each forge job from accept to its last hit and checks the slider's speed after each hit,
 * the hit count, the finished-jobs count and the reward button. Each test builds a new Shop, and
 * the Shop constructor resets the host's static state first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ForgeTests
{
    /// <summary>
    /// Steps at most 1000 frames, 20 seconds of game time, then asserts the condition, so a
    /// condition that never comes true fails the test instead of looping forever.
    /// </summary>
    internal static void StepUntil(Shop shop, System.Func<bool> done)
    {
        for (int frame = 0; frame < 1000 && !done(); frame++) shop.Step();
        Assert.True(done());
    }

    /// <summary>
    /// Presses Interact once the handle is in the hit zone; returns the slider's speed on the frame
    /// after the hit is taken.
    /// </summary>
    static float Hit(Shop shop)
    {
        StepUntil(shop, () => shop.handleInZone);
        Input.PressButton("Interact");
        shop.Step();
        shop.Step();
        var slider = shop.slider.GetComponent<Slider>();
        float before = slider.value;
        // The speed is measured over a third Step after the press. For example, a move of 0.01 in
        // one 0.02 s frame gives 0.5, which matches a cycle of 2.
        shop.Step();
        return System.Math.Abs(slider.value - before) / Shop.FrameTime;
    }

    [Theory]
    [InlineData(null, 5, new[] { 3 }, new[] { 1f })]
    [InlineData("1", 6, new[] { 3 }, new[] { 2.5f })]
    [InlineData("4", 14, new[] { 3, 8 }, new[] { 1f, 0.7f })]
    [InlineData("5", 16, new[] { 2 }, new[] { 0.4f })]
    public void ForgeJobFinishesOnItsLastHitAndSpeedsUpWhereItSays(string job, int hits, int[] changeAt, float[] cycles)
    {
        var shop = new Shop(job);
        shop.Press("accept");
        for (int hit = 1; hit < hits; hit++)
        {
            float cycle = 2;
            // The cycle starts at 2 and takes the last entry whose changeAt the hit has reached.
            // For job 4, hits 3 to 7 expect 1/1 = 1 and hit 8 on expect 1/0.7 ≈ 1.43.
            for (int i = 0; i < changeAt.Length; i++) if (hit >= changeAt[i]) cycle = cycles[i];
            Assert.Equal(1 / cycle, Hit(shop), 0.01);
            Assert.Equal(hit, (int)shop.forge.successHit);
        }
        Assert.Equal(0, shop.doorbell.GetComponent<ShopStatus>().jobsFinished);
        Assert.False(shop.rewardButton.activeInHierarchy);
        Assert.NotNull(GameObject.FindWithTag("Slider"));

        Hit(shop);
        Assert.Equal(1, shop.doorbell.GetComponent<ShopStatus>().jobsFinished);
        Assert.True(shop.rewardButton.activeInHierarchy);
        Assert.Null(GameObject.FindWithTag("Slider"));
    }

    [Fact]
    public void OnlyAPressWhileTheHandleIsInTheZoneHitsAndCountsOnce()
    {
        var shop = new Shop(null);
        shop.Press("accept");
        shop.Step();
        Input.PressButton("Interact");
        shop.Step();
        shop.Step();
        Assert.Equal(0, (int)shop.forge.successHit);

        // An Untagged collider entering the zone must not count as the handle.
        shop.hitZone.SendMessage("OnTriggerEnter2D", new GameObject("Tongs").AddComponent<Collider2D>());
        Assert.False(shop.hitZone.GetComponent<hitcheck>().inTrigger);

        StepUntil(shop, () => shop.handleInZone);
        Input.PressButton("Interact");
        // A mouse press on the same frame as Interact must not add a second hit.
        Input.PressMouseButton(0);
        shop.Step();
        shop.Step();
        Assert.Equal(1, (int)shop.forge.successHit);
    }

    [Fact]
    public void SliderTurnsBackAtItsLimits()
    {
        var shop = new Shop(null);
        shop.Press("accept");
        var slider = shop.slider.GetComponent<Slider>();
        // The exact comparison can hold because Slider clamps value to exactly maxValue.
        StepUntil(shop, () => slider.value == slider.maxValue);
        shop.Step();
        Assert.True(slider.value < slider.maxValue);
        StepUntil(shop, () => slider.value == slider.minValue);
        shop.Step();
        Assert.True(slider.value > slider.minValue);
    }
}
