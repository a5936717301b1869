/*
 * Tracks the current event index into DialogueManager.listEvents and moves between events. It
 * starts at index 6. NextEvent jumps straight to an index, while the ButtonTriger methods apply a
 * choice's inventory changes and follow that choice's NextList. After each choice, CheckInventory
 * either starts an ending from listEnding or starts the chosen next event.
 */
using UnityEngine;

public class Manager_System_Event : MonoBehaviour
{
    public DialogueManager dialogManager;
    public InventoryManager inventoryManager;
    public int Nolist;
    private int previousNo;

    /// <summary>
    /// Runs at start-up, so GameManager's later call to NextEvent replaces this first event.
    /// </summary>
    void Start()
    {
        Nolist = 6;
        dialogManager.StartDialogue(dialogManager.listEvents[Nolist]);
    }

    public void NextEvent(int nextlist)
    {
        Nolist = nextlist;
        dialogManager.ClearChoices();
        dialogManager.StartDialogue(dialogManager.listEvents[Nolist]);

    }

    /// <summary>
    /// The old index is saved because Nolist is overwritten first, while the inventory update still
    /// needs the choice from the event the player was on.
    /// </summary>
    public void ButtonTriger1()
    {
        Debug.Log(dialogManager.listEvents[Nolist].choice1.NextList);
        previousNo = Nolist;
        Nolist = dialogManager.listEvents[previousNo].choice1.NextList;
        dialogManager.ClearChoices();
        inventoryManager.UpdateInventory(dialogManager.listEvents[previousNo].choice1);
        CheckInventory();
    }
    public void ButtonTriger2()
    {
        Debug.Log(dialogManager.listEvents[Nolist].choice2.NextList);
        previousNo = Nolist;
        Nolist = dialogManager.listEvents[previousNo].choice2.NextList;

        dialogManager.ClearChoices();
        inventoryManager.UpdateInventory(dialogManager.listEvents[previousNo].choice2);
        CheckInventory();
    }
    public void ButtonTriger3()
    {
        Debug.Log(dialogManager.listEvents[Nolist].choice3.NextList);
        previousNo = Nolist;
        Nolist = dialogManager.listEvents[previousNo].choice3.NextList;
        dialogManager.ClearChoices();
        inventoryManager.UpdateInventory(dialogManager.listEvents[previousNo].choice3);
        CheckInventory();
    }
    public void ButtonTriger4()
    {
        Debug.Log(dialogManager.listEvents[Nolist].choice4.NextList);
        previousNo = Nolist;
        Nolist = dialogManager.listEvents[previousNo].choice4.NextList;
        dialogManager.ClearChoices();
        inventoryManager.UpdateInventory(dialogManager.listEvents[previousNo].choice4);
        CheckInventory();
    }

    /// <summary>
    /// Checks run in this order: food, trust, fuel, then car condition. The first one at or below
    /// zero picks the ending. For example, food 0 and trust -1 together give listEnding[0]. Money
    /// and scraps are never checked.
    /// </summary>
    private void CheckInventory()
    {
        if(inventoryManager.food <= 0)
        {
            dialogManager.StartDialogue(dialogManager.listEnding[0]);
            return;
        }
        else if(inventoryManager.trust <= 0)
        {
            dialogManager.StartDialogue(dialogManager.listEnding[1]);
            return;
        }
        else if(inventoryManager.fuel <= 0)
        {
            dialogManager.StartDialogue(dialogManager.listEnding[2]);
            return;
        }
        else if(inventoryManager.carCondition <= 0)
        {
            dialogManager.StartDialogue(dialogManager.listEnding[3]);
            return;
        } else
        {
            // Only reached when no ending applies. Nolist already holds the chosen choice's
            // NextList here.
            dialogManager.StartDialogue(dialogManager.listEvents[Nolist]);
        }
    }

}
