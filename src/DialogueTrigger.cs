using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void TriggerDialog()
    {
        // Searches the scene on each call; with no DialogManager present, this throws a
        // NullReferenceException.
        FindObjectOfType<DialogManager>().StartDialogue(dialogue);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
