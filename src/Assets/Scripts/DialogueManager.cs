/*
 * Shows one Dialogue at a time. StartDialogue loads its sentences and choices into queues. Each
 * call to DisplayNextSentence then shows one sentence. Once the sentences run out, the event
 * either shows its choice buttons or ends. Ending notifies listeners and asks Manager_System_Event
 * to start the event named by nextevent. That start comes back into StartDialogue, so events chain
 * through this class and that manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DialogueManager : MonoBehaviour
{
    public Manager_System_Event managerevent;
    public Text dialogueText;
    public Text choicesText;
    public Animator animatorD;
    public Animator animatorI;
    [SerializeField] private Image image;

    /// <summary>
    /// These queues are created in Awake, so StartDialogue must not run before this component has
    /// awoken.
    /// </summary>
    private Queue<string> sentences;
    private Queue<string> choices;


    [SerializeField] private Button continueButton;
    [SerializeField] private Button choice1Button;
    [SerializeField] private Text choice1Text;
    [SerializeField] private Button choice2Button;
    [SerializeField] private Text choice2Text;
    [SerializeField] private Button choice3Button;
    [SerializeField] private Text choice3Text;
    [SerializeField] private Button choice4Button;
    [SerializeField] private Text choice4Text;

    public List<Dialogue> listEvents;
    public List<Dialogue> listEnding;

    public UnityEvent UpdateInventory;

    private Dialogue currentDialogue;

    private void Awake()
    {
        sentences = new Queue<string>();
        choices = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {

        currentDialogue = dialogue;

        // The image panel is closed first so an event with an empty imageName does not keep the
        // previous event's picture open.
        animatorI.SetBool("isOpen", false);
        if (dialogue.imageName != "")
        {
            animatorI.SetBool("isOpen", true);
            // Resources.Load looks the sprite up by its path under a Resources folder, so
            // imageName must match an asset in Resources/Images.
            image.sprite = Resources.Load<Sprite>("Images/" + dialogue.imageName);
            Debug.Log("Images/" + dialogue.imageName);
        }
        animatorD.SetBool("isOpen", true);
        continueButton.gameObject.SetActive(true);

        Debug.Log("Starting Event " + dialogue.name);
        // Clearing the queues drops anything left over from an event that was replaced before it
        // finished.
        sentences.Clear();
        choices.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        foreach (string choice in dialogue.choices)
        {
            choices.Enqueue(choice);
        }
        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        

        // Once the sentences are used up, the continue button is hidden. If choices exist, only
        // the choice buttons can move the game on. If none exist, the dialogue ends at once.
        if (sentences.Count == 0)
        {
            if (choices.Count == 0)
            {
                continueButton.gameObject.SetActive(false);
                EndDialogue();
            }
            else
            {
                continueButton.gameObject.SetActive(false);
                DisplayChoices();

            }
            return;
        }

        string sentence = sentences.Dequeue();
        dialogueText.text = sentence;
        
    }

    private void DisplayChoices()
    {

        // The button count follows the number of choices entries. For example, 3 entries show
        // buttons 1 to 3. A single entry shows no buttons at all, and the continue button is
        // already hidden.
        if (choices.Count >= 2)
        {
            choice1Button.gameObject.SetActive(true);
            choice1Text.text = currentDialogue.choice1.sentence;
            choice2Button.gameObject.SetActive(true);
            choice2Text.text = currentDialogue.choice2.sentence;

            if (choices.Count >= 3)
            {
                choice3Button.gameObject.SetActive(true);
                choice3Text.text = currentDialogue.choice3.sentence;
                if(choices.Count == 4)
                {
                    choice4Button.gameObject.SetActive(true);
                    choice4Text.text = currentDialogue.choice4.sentence;
                }
            }

        }

    }

    /// <summary>
    /// Hides all four buttons. Manager_System_Event calls this before it starts the next event.
    /// </summary>
    public void ClearChoices()
    {
        choice1Button.gameObject.SetActive(false);
        choice2Button.gameObject.SetActive(false);
        choice3Button.gameObject.SetActive(false);
        choice4Button.gameObject.SetActive(false);
    }


    /// <summary>
    /// Listeners run before NextEvent starts the next event, so they still see the dialogue that
    /// just ended.
    /// </summary>
    public void EndDialogue()
    {
        UpdateInventory.Invoke();
        animatorD.SetBool("isOpen", false);
        animatorI.SetBool("isOpen", false);

        Debug.Log("we done");

        managerevent.NextEvent(currentDialogue.nextevent);
    }

}
