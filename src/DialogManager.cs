/*
 * Shows a dialogue one line at a time. StartDialogue opens the panel through the animator's isOpen
 * flag, copies the dialogue's speaker and text pairs into a queue and shows the first pair. Each
 * later DisplayNextSentence call shows the next pair. When the queue is empty the panel closes,
 * the start button hides and the next-scene button appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogManager : MonoBehaviour
{
    private Queue<DialogTwo> sentences;
    public Text nameText;
    public Text dialogueText;
    public Animator animator;
    public Button StartButton;
    public Button naslednjaScena;

    public void Start()
    {
        naslednjaScena.gameObject.SetActive(false);
        sentences = new Queue<DialogTwo>();
    }


    // Update is called once per frame
    void Update()
    {
    }

    public void StartDialogue(Dialogue dialogue)
    {
        animator.SetBool("isOpen", true);

        // Clearing first drops lines left over from an earlier dialogue that was not read to the
        // end.
        sentences.Clear();

        foreach(DialogTwo sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if(sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        DialogTwo sentence = sentences.Dequeue();
        nameText.text = sentence.name;
        dialogueText.text = sentence.sentence;
    }

    void EndDialogue()
    {
        animator.SetBool("isOpen", false);
        StartButton.gameObject.SetActive(false);
        naslednjaScena.gameObject.SetActive(true);
    }
}
