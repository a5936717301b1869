/*
 * Passes a numbered choice, 1 to 4, to the first DialogueTrigger that FindObjectOfType finds in
 * the scene. That trigger then applies the matching choice's inventory changes.
 */
using UnityEngine;

public class ChoiceManager : MonoBehaviour
{
    public void TriggerChoice1()
    {
        FindObjectOfType<DialogueTrigger>().TriggerChoice(1);
    }

    public void TriggerChoice2()
    {
        FindObjectOfType<DialogueTrigger>().TriggerChoice(2);
    }

    public void TriggerChoice3()
    {
        FindObjectOfType<DialogueTrigger>().TriggerChoice(3);
    }

    public void TriggerChoice4()
    {
        FindObjectOfType<DialogueTrigger>().TriggerChoice(4);
    }
}
