/*
 * Holds one Dialogue. It can start that dialogue on the first DialogueManager found, or apply one
 * of the dialogue's choice results to the first InventoryManager found.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    public void TriggeDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }

    /// <summary>
    /// Values outside 1 to 4 match no branch and change nothing.
    /// </summary>
    public void TriggerChoice(int choice)
    {

        if(choice == 1)
        {
            FindObjectOfType<InventoryManager>().UpdateInventory(dialogue.choice1);
        }
        if(choice == 2)
        {
            FindObjectOfType<InventoryManager>().UpdateInventory(dialogue.choice2);
        }
        if(choice == 3)
        {
            FindObjectOfType<InventoryManager>().UpdateInventory(dialogue.choice3);
        }
        if(choice == 4)
        {
            FindObjectOfType<InventoryManager>().UpdateInventory(dialogue.choice4);
        }

        


    }
}
