/*
 * Serializable data for one event. It holds the event's sentences, up to four choice labels and,
 * for each choice, the inventory changes and the index of the event to show next.
 */
using UnityEngine;


[System.Serializable]
public class ChoiceResult {
    [TextArea(3, 10)]
    public string sentence;
    public int money;
    public int scraps;
    public int food;
    public int trust;
    public int carCondition;
    public int fuel;
    /// <summary>
    /// Manager_System_Event uses this as the index into listEvents of the event that follows this
    /// choice.
    /// </summary>
    public int NextList;
}

[System.Serializable]
public class Dialogue
{
    public string name;
    public bool withChoices;
    public string imageName;
    [TextArea(3, 10)]
    public string[] sentences;


    /// <summary>
    /// Only the length of this array is read. DialogueManager uses it to decide how many choice
    /// buttons to show, and each button's label comes from choiceN.sentence instead.
    /// </summary>
    public string[] choices;

    /// <summary>
    /// Index into listEvents that EndDialogue hands to Manager_System_Event when the event ends
    /// with no choices.
    /// </summary>
    public int nextevent;
    public ChoiceResult choice1;
    public ChoiceResult choice2;
    public ChoiceResult choice3;
    public ChoiceResult choice4;
}
