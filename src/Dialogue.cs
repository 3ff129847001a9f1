/*
 * A serializable named group of dialogue lines, which StartDialogue queues in array order.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    public string dialog_name;
    public DialogTwo[] sentences;
}
