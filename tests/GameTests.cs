/*
 * Plays the game through GameScene and checks the printed screen. Each test gets a fresh scene
 * with frame time set to zero. Play runs commands, each followed by a frame, and then reads the
 * screen. Some tests jump to an event with NextEvent or set inventory fields by reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One scene at a time: the stand-in's scene is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private readonly GameScene scene;

    public GameTests()
    {
        // A frame time of zero keeps the fade and the timed events still unless a test sets a
        // frame time.
        Time.deltaTime = 0;
        scene = new GameScene();
    }

    private string Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            scene.Command(command);
        }
        return scene.Screen();
    }

    [Fact]
    public void StartShowsEventSix()
    {
        Assert.StartsWith("Dialogue: The journey begins.\n[next] Continue\nHUD:", scene.Screen());
    }

    [Fact]
    public void NextStepsThroughSentencesThenShowsChoices()
    {
        Assert.Contains("Dialogue: Which road?\n[next]", Play("next"));
        Assert.Contains("Dialogue: Which road?\n[1] The highway\n[2] The back roads\nHUD", Play("next"));
    }

    [Fact]
    public void NextEndsAChoicelessDialogueAndShowsItsNextEvent()
    {
        // Jumps straight to event 3 without playing a frame.
        scene.managerEvent.NextEvent(3);
        string screen = Play("next", "next");
        Assert.Contains("Dialogue: A market.", screen);
        Assert.Contains("HUD: Money: 5 | Scraps: 2 | Food: 10 | Trust: 10 | Fuel: 10 | CarHP: 10", screen);
    }

    [Fact]
    public void ChoiceChangesInventoryAndGoesToItsNextList()
    {
        string screen = Play("next", "next", "1");
        Assert.Contains("Fuel: 9", screen);
        Assert.Contains("Dialogue: A man waves by the road.", screen);
        Assert.Equal(0, scene.managerEvent.Nolist);
    }

    [Fact]
    public void ResourceRunningOutPlaysItsEnding()
    {
        // The highway, then robbing the hitchhiker costs all trust.
        string screen = Play("next", "next", "1", "next", "3");
        Assert.Contains("Dialogue: Nobody trusts you.", screen);
        Assert.Contains("Trust: 0", screen);
        Assert.Contains("Dialogue: The journey begins.", Play("next"));
    }

    [Fact]
    public void EndingsGoInOrderFoodTrustFuelCar()
    {
        string[] resources = { "food", "trust", "fuel", "carCondition" };
        foreach (string resource in resources)
        {
            // Public fields are set by reflection, so all four resources start at zero.
            typeof(InventoryManager).GetField(resource).SetValue(scene.inventoryManager, 0);
        }
        for (int i = 0; i < 4; i++)
        {
            scene.managerEvent.NextEvent(6);
            // Each pass restores resource i to 10, so the next pass finds the next resource empty
            // first. For example, the second pass has only trust, fuel and car condition at zero
            // and shows the trust ending.
            Assert.Contains("Dialogue: " + scene.dialogueManager.listEnding[i].sentences[0], Play("next", "next", "1"));
            typeof(InventoryManager).GetField(resources[i]).SetValue(scene.inventoryManager, 10);
        }
    }

    [Fact]
    public void ChoiceButtonsShowAsManyAsTheEventHas()
    {
        // Choice 1 is hidden at the start, so clicking it only prints a message and the screen
        // stays the same.
        Assert.Equal(scene.Screen(), Play("1"));
        foreach ((int index, int count) in new[] { (6, 2), (0, 3), (1, 4) })
        {
            scene.managerEvent.NextEvent(index);
            // One next per sentence of the event reaches its choices. ClearChoices hides them
            // again before the next event.
            string screen = Play(Enumerable.Repeat("next", scene.dialogueManager.listEvents[index].sentences.Length).ToArray());
            Assert.Contains("[" + count + "]", screen);
            Assert.DoesNotContain("[" + (count + 1) + "]", screen);
            scene.dialogueManager.ClearChoices();
        }
    }

    [Fact]
    public void EventPictureLoadsOrNoneWhenMissing()
    {
        // The highway, then leaving the hitchhiker: a flat tire.
        Assert.Contains("Picture: tire", Play("next", "next", "1", "next", "2"));
        scene.dialogueManager.listEvents[3].imageName = "missing";
        scene.managerEvent.NextEvent(3);
        // No file matches the name, so Resources.Load returns null. The screen is read without
        // playing a frame.
        Assert.Contains("Picture: none loaded", scene.Screen());
    }

    [Fact]
    public void TalkAndChoiceChangeInventoryByTheTriggersChoice()
    {
        Assert.Contains("Dialogue: A stranger offers a deal.", Play("talk"));
        string screen = Play("c1");
        Assert.Contains("Money: 4", screen);
        Assert.Contains("Food: 12", screen);
    }

    [Fact]
    public void MouseOverFadesOutAndBackInHeldBetweenZeroAndOne()
    {
        Time.deltaTime = 0.1f;
        // Each command plays one frame and the alpha stays between 0 and 1. A one-second frame
        // reaches 0 or 1, and the extra next only adds a second frame.
        Assert.Contains("Fade: 0.75 0.75", Play("enter"));
        Assert.Contains("Fade: 1 1", Play("exit"));
        Time.deltaTime = 1;
        Assert.Contains("Fade: 0 0", Play("enter", "next"));
        Assert.Contains("Fade: 1 1", Play("exit", "next"));
    }

    [Fact]
    public void DrawnEventPlaysOnceAfterThreeSeconds()
    {
        GameManager gameManager = Object.FindObjectOfType<GameManager>();
        // Finds this test's GameManager because the constructor emptied the shared scene. Setting
        // eventIndex to 0 fixes which event is drawn.
        typeof(GameManager).GetField("eventIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gameManager, 0);
        // With 1.5 s per frame, the total reaches 3 s on the second command.
        Time.deltaTime = 1.5f;
        Assert.Contains("Dialogue: Which road?", Play("next"));
        Assert.Contains("Dialogue: A man waves by the road.\n[next] Continue\nHUD", Play("next"));
        // The hitchhiker's first choice leads to the gas station, and no frame plays him again.
        Assert.Contains("Dialogue: The tank is low.", Play("next", "1", "next"));
    }
}
