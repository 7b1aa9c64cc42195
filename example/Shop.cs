// The host's part, which Unity and its editor do for a real game: builds the shop scene in code,
// wired as the Inspector would, and runs its frames with the host's physics for the triggers.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole shop scene in its constructor, then the host drives it: Step runs one frame
/// plus the trigger checks, Press clicks a shown button, and Status reads the scene back as one
/// line.
/// </summary>
public class Shop
{
    /// <summary>
    /// Seconds per Step, so 50 Steps make one second of game time.
    /// </summary>
    public const float FrameTime = 0.02f;
    /// <summary>
    /// The hit zone sits at x 0.5, so the handle counts as in the zone while its x lies within 0.4
    /// to 0.6.
    /// </summary>
    public const float HitZoneHalfWidth = 0.1f;
    public const float DoorReach = 1.5f;
    /// <summary>
    /// The player's movement mask is 1 &lt;&lt; 8 = 256, and the ground is the only object on layer
    /// 8.
    /// </summary>
    public const int GroundLayer = 8;

    public readonly GameObject camera, player, ground, door, prompt, doorbell, store, silver;
    public readonly GameObject acceptPanel, acceptButton, jobPanel, slider, hitZone, hammerHandle, rewardButton, menuButtons;
    /// <summary>
    /// The forge script's type is chosen at run time, so its members, such as successHit, hammerHit
    /// and rewardButton, are bound only when used; a forge type that lacks one throws at that
    /// point.
    /// </summary>
    public readonly dynamic forge;
    /// <summary>
    /// These hold the previous Step's result, so that enter and exit messages go out only when the
    /// state changes.
    /// </summary>
    public bool handleInZone, playerAtDoor;

    /// <summary>
    /// job is none for swish, or "1", "4" or "5" for Job1Difficulty, Job4Difficulty or Job5Difficulty.
    /// </summary>
    public Shop(string job)
    {
        // An unknown job throws before Host.Reset, so the scene already loaded is left as it was.
        var (forgeType, hitCheckType) = job switch
        {
            null => (typeof(swish), typeof(hitcheck)),
            "1" => (typeof(Job1Difficulty), typeof(Job1HitCheck)),
            "4" => (typeof(Job4Difficulty), typeof(Job4HitCheck)),
            "5" => (typeof(Job5Difficulty), typeof(Job5HitCheck)),
            _ => throw new System.ArgumentException("the job is none, 1, 4 or 5"),
        };
        // Each new GameObject joins Host.objects, so the previous scene's objects must be cleared
        // before any Make call.
        Host.Reset();

        player = Make("Player", "Player");
        player.AddComponent<PlayerController>().movementMask = 1 << GroundLayer;
        player.AddComponent<Collider>();
        ground = Make("Ground");
        ground.layer = GroundLayer;
        ground.AddComponent<Collider>();
        camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        var cameraController = camera.AddComponent<CameraController>();
        cameraController.target = player.transform;
        cameraController.offset = new Vector3(0, -1, 1);
        camera.transform.position = new Vector3(0, 10, -10);
        camera.transform.LookAt(new Vector3(0, 2, 0));

        prompt = Make("Prompt");
        prompt.SetActive(false);
        door = Make("Door");
        door.transform.position = new Vector3(0, 0, 5);
        door.AddComponent<showUI>().rmbButton = prompt;
        doorbell = Make("Doorbell", "Doorbell");
        doorbell.AddComponent<ShopStatus>();

        store = Make("Store", "GameController");
        var storeSystem = store.AddComponent<StoreSystem>();
        storeSystem.StoreGoldText = Make("Store Gold Text").AddComponent<Text>();
        storeSystem.GameplayStoreGoldText = Make("Gameplay Gold Text").AddComponent<Text>();
        silver = Make("Silver Bars");
        silver.AddComponent<TextMesh>();
        silver.AddComponent<SilverIngotNumber>();

        acceptPanel = Make("Accept Job Panel");
        jobPanel = Make("Job Panel");
        // The slider, hit zone, handle and reward button are children of this panel, so while it
        // is hidden none of them is active in the hierarchy and their scripts get no Start or
        // Update.
        jobPanel.SetActive(false);
        acceptButton = Make("Accept Button", parent: acceptPanel);
        var accept = acceptButton.AddComponent<startJob>();
        accept.acceptJobPanel = acceptPanel;
        accept.doJobPanel = jobPanel;
        rewardButton = Make("Reward Button", parent: jobPanel);
        rewardButton.AddComponent<destroy>();
        rewardButton.SetActive(false);
        slider = Make("Slider", "Slider", jobPanel);
        slider.AddComponent<Slider>();
        // AddComponent(Type) returns a plain Component, which is stored as dynamic so the forge's
        // fields can be set without knowing its type.
        forge = slider.AddComponent(forgeType);
        forge.hammerHit = slider.AddComponent<AudioSource>();
        forge.rewardButton = rewardButton;
        hitZone = Make("Hit Zone", parent: jobPanel);
        hitZone.transform.position = new Vector3(0.5f, 0, 0);
        hitZone.AddComponent<Collider2D>();
        // The hit check shares the hit zone's object, so the trigger messages that Step sends to
        // hitZone reach it.
        hitZone.AddComponent(hitCheckType);
        hammerHandle = Make("Hammer Handle", "hammerHandle", jobPanel);
        hammerHandle.AddComponent<Collider2D>();

        menuButtons = Make("Menu Buttons");
        menuButtons.AddComponent<quitgame>();
    }

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        var gameObject = new GameObject(name) { tag = tag };
        // With no parent, parent?.transform gives null and the object stays at the root.
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    /// <summary>
    /// Runs one frame, then the host's physics: the handle follows the slider's value in and out
    /// of the hit zone, and the door's trigger sees the player within its reach.
    /// </summary>
    public void Step()
    {
        // The frame runs before the physics below, so the trigger checks use the positions this
        // frame's Update left behind.
        Host.Frame(FrameTime);
        if (slider.activeInHierarchy)
        {
            // For example, a value of 0.45 gives |0.45 - 0.5| = 0.05 <= 0.1, which is in the zone,
            // while 0.35 gives 0.15, which is out of it.
            hammerHandle.transform.position = new Vector3(slider.GetComponent<Slider>().value, 0, 0);
            bool inZone = System.Math.Abs(hammerHandle.transform.position.x - hitZone.transform.position.x) <= HitZoneHalfWidth;
            if (inZone != handleInZone) hitZone.SendMessage(inZone ? "OnTriggerEnter2D" : "OnTriggerExit2D", hammerHandle.GetComponent<Collider2D>());
            handleInZone = inZone;
        }
        // With the door at (0,0,5), a player at (0,0,4) is 1 away, which is within the 1.5 reach.
        // Stay is sent on every such Step, and Exit only on the first Step after the player
        // leaves.
        bool atDoor = door.activeInHierarchy && (player.transform.position - door.transform.position).magnitude <= DoorReach;
        if (atDoor) door.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
        else if (playerAtDoor) door.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        playerAtDoor = atDoor;
    }

    /// <summary>
    /// A click of a UI button that shows: accept, reward, quit or menu.
    /// </summary>
    public void Press(string button)
    {
        var (target, method) = button switch
        {
            "accept" => (acceptButton, "StartJob"),
            "reward" => (rewardButton, "DestroyObject"),
            "quit" => (menuButtons, "Quit"),
            "menu" => (menuButtons, "Menu"),
            _ => throw new System.ArgumentException("the buttons are accept, reward, quit and menu"),
        };
        // Pressing a button that is not shown does nothing, for example accept once its panel has
        // been hidden.
        if (target.activeInHierarchy) target.SendMessage(method);
    }

    public string Status()
    {
        // LoadScene unloads the shop; the scene it loads is empty, since scenes are not written.
        if (Host.loadedScene != null) return $"scene {Host.loadedScene} (empty)";
        int hits = forge.successHit;
        var storeSystem = store.GetComponent<StoreSystem>();
        // Names the shown objects in this fixed order, leaving out the hidden ones.
        var shown = new[] { acceptPanel, jobPanel, slider, rewardButton, prompt, menuButtons }.Where(o => o.activeInHierarchy).Select(o => o.name);
        return $"slider {slider.GetComponent<Slider>().value:F2} ({(handleInZone ? "in" : "out of")} zone), hits {hits}, "
            + $"jobs finished {doorbell.GetComponent<ShopStatus>().jobsFinished}, shows: {string.Join(", ", shown)}; "
            + $"gold \"{storeSystem.StoreGoldText.text}\" \"{storeSystem.GameplayStoreGoldText.text}\", "
            + $"silver \"{silver.GetComponent<TextMesh>().text?.Replace("\n", " ")}\", player {player.transform.position}, "
            + $"camera {camera.transform.position}";
    }
}
