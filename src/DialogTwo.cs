/*
 * One serializable dialogue line: a speaker name plus the text shown for it.
 */
using UnityEngine;

[System.Serializable]
public class DialogTwo
{
    public string name;

    [TextArea(3, 12)]
    public string sentence;
}
