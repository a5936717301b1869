// The start: does Unity's part in loading the game's scene (objects, fields, Awake, Start), then
// plays each command from standard input, a frame (Update) after it, and prints the screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene by hand and drives it with text commands. The constructor creates each
/// object through Create, fills private fields by reflection and public ones directly, loads the
/// dialogue data, maps command words to actions, and then sends Awake to every object before Start
/// to any. Command runs one action followed by an Update frame over all objects. Screen reads the
/// animators, the shown buttons, the HUD texts and two materials back as lines of text.
/// </summary>
public class GameScene
{
    public readonly DialogueManager dialogueManager;
    public readonly Manager_System_Event managerEvent;
    public readonly InventoryManager inventoryManager;
    /// <summary>
    /// Every object this scene created, in creation order, which is also the order of Awake, Start
    /// and Update.
    /// </summary>
    private readonly List<GameObject> objects = new List<GameObject>();
    private readonly Dictionary<string, Action> commands = new Dictionary<string, Action>();
    private readonly Material[] materials = new Material[3];
    private readonly Button[] buttons = new Button[5];
    private readonly Text[] texts = new Text[5];
    private readonly Text[] hudTexts = new Text[6];
    private readonly Image image;

    public GameScene()
    {
        // Starts a fresh object list, so FindObjectOfType sees only this scene's objects and not
        // those of an earlier GameScene.
        GameObject.LoadEmptyScene();
        GameObject managers = Create("Managers");
        dialogueManager = managers.AddComponent<DialogueManager>();
        managerEvent = managers.AddComponent<Manager_System_Event>();
        inventoryManager = managers.AddComponent<InventoryManager>();
        managers.AddComponent<GameManager>();
        GameObject trigger = Create("Trigger");
        DialogueTrigger dialogueTrigger = trigger.AddComponent<DialogueTrigger>();
        ChoiceManager choiceManager = trigger.AddComponent<ChoiceManager>();
        GameObject fadeObject = Create("FadeObject");
        for (int i = 0; i < 3; i++)
        {
            // Opaque white, so every fade starts from alpha 1.
            materials[i] = new Material { color = new Color(1, 1, 1, 1) };
        }
        fadeObject.AddComponent<Renderer>().materials = materials;
        fadeObject.AddComponent<FadeObject>();
        string[] resources = { "money", "scraps", "food", "trust", "fuel", "carCondition" };
        for (int i = 0; i < 6; i++)
        {
            hudTexts[i] = Create(resources[i]).AddComponent<Text>();
            // Each HUD text goes into the InventoryManager private field named after the resource
            // plus Text, for example moneyText.
            Fill(inventoryManager, resources[i] + "Text", hudTexts[i]);
        }
        // Button 0 is Continue, 1-4 the choices, each with its Text.
        for (int i = 0; i < 5; i++)
        {
            GameObject button = Create(i == 0 ? "Continue" : "Choice" + i);
            buttons[i] = button.AddComponent<Button>();
            texts[i] = button.AddComponent<Text>();
            if (i > 0)
            {
                // Hidden at first, so these commands only report that the button is not shown
                // until the dialogue shows it.
                button.SetActive(false);
                Fill(dialogueManager, "choice" + i + "Button", buttons[i]);
                Fill(dialogueManager, "choice" + i + "Text", texts[i]);
                // Binds ButtonTriger1 to ButtonTriger4 by name, and CreateDelegate throws if there
                // is no matching parameterless method. The c commands call TriggerChoice without
                // any button check.
                commands[i.ToString()] = Click(buttons[i], (Action)Delegate.CreateDelegate(typeof(Action), managerEvent, "ButtonTriger" + i));
                commands["c" + i] = (Action)Delegate.CreateDelegate(typeof(Action), choiceManager, "TriggerChoice" + i);
            }
        }
        texts[0].text = "Continue";
        GameObject picture = Create("Image");
        image = picture.AddComponent<Image>();
        Fill(dialogueManager, "image", image);
        Fill(dialogueManager, "continueButton", buttons[0]);
        Fill(inventoryManager, "dialogueManager", dialogueManager);
        dialogueManager.managerevent = managerEvent;
        dialogueManager.dialogueText = Create("DialogueText").AddComponent<Text>();
        dialogueManager.animatorD = Create("DialogueBox").AddComponent<Animator>();
        dialogueManager.animatorI = picture.AddComponent<Animator>();
        managerEvent.dialogManager = dialogueManager;
        managerEvent.inventoryManager = inventoryManager;

        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        // IncludeFields lets the public fields of Dialogue be filled, since System.Text.Json skips
        // fields by default.
        JsonElement data = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Dialogues.json"))).RootElement;
        dialogueManager.listEvents = data.GetProperty("listEvents").Deserialize<List<Dialogue>>(options);
        dialogueManager.listEnding = data.GetProperty("listEnding").Deserialize<List<Dialogue>>(options);
        dialogueTrigger.dialogue = data.GetProperty("dialogue").Deserialize<Dialogue>(options);
        // Created and subscribed before Awake and Start, so it is ready whenever the scripts
        // invoke it.
        dialogueManager.UpdateInventory = new UnityEvent();
        dialogueManager.UpdateInventory.AddListener(inventoryManager.UpdateText);

        commands["next"] = Click(buttons[0], dialogueManager.DisplayNextSentence);
        commands["talk"] = dialogueTrigger.TriggeDialogue;
        commands["enter"] = () => fadeObject.SendMessage("OnMouseEnter");
        commands["exit"] = () => fadeObject.SendMessage("OnMouseExit");
        // Every Awake runs before any Start, so a Start can rely on what any Awake set up.
        objects.ForEach(o => o.SendMessage("Awake"));
        objects.ForEach(o => o.SendMessage("Start"));
    }

    private GameObject Create(string name)
    {
        objects.Add(new GameObject(name));
        return objects[^1];
    }

    // Sets a private [SerializeField] field, as Unity's loader does.
    private static void Fill(object component, string field, object value)
    {
        // GetField returns null when no non-public instance field has this name, and SetValue then
        // throws, so each name must match a field of the component.
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    // A click reaches a button only while it is shown.
    private static Action Click(Button button, Action onClick)
    {
        // activeSelf is read on each call, not when the action is built, so a button that is shown
        // later becomes clickable.
        return () => (button.gameObject.activeSelf ? onClick : () => Console.WriteLine(button.gameObject.name + " is not shown."))();
    }

    // Plays one command, then a frame.
    public void Command(string command)
    {
        commands.GetValueOrDefault(command, () => Console.WriteLine("Unknown command: " + command))();
        objects.ForEach(o => o.SendMessage("Update"));
    }

    public string Screen()
    {
        List<string> lines = new List<string>();
        // GetBool is false for a name that was never set, so this line stays hidden until a script
        // sets isOpen.
        if (dialogueManager.animatorD.GetBool("isOpen"))
        {
            lines.Add("Dialogue: " + dialogueManager.dialogueText.text);
        }
        if (dialogueManager.animatorI.GetBool("isOpen"))
        {
            lines.Add("Picture: " + (image.sprite == null ? "none loaded" : image.sprite.name));
        }
        for (int i = 0; i < 5; i++)
        {
            if (buttons[i].gameObject.activeSelf)
            {
                // Labels match the commands that click them, for example [next] for the Continue
                // button and [2] for command 2.
                lines.Add("[" + (i == 0 ? "next" : i) + "] " + texts[i].text);
            }
        }
        lines.Add("HUD: " + string.Join(" | ", hudTexts.Select(t => t.text)));
        // Alpha of the first and last material, for example "1 1" before any fade.
        lines.Add("Fade: " + materials[0].color.a + " " + materials[2].color.a);
        return string.Join("\n", lines);
    }

    public static void Main()
    {
        Console.WriteLine("Commands: next, 1-4, talk, c1-c4, enter, exit, quit");
        GameScene scene = new GameScene();
        Console.WriteLine(scene.Screen());
        Stopwatch clock = Stopwatch.StartNew();
        for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
        {
            // Frame time is the wall time since the previous command, including the wait for
            // input.
            Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            try
            {
                // If the command throws, that command's Update frame is skipped but the screen is
                // still printed.
                scene.Command(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine(e);  // Unity logs what a script throws and plays on
            }
            Console.WriteLine(scene.Screen());
        }
    }
}
