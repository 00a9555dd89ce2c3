/*
 * Runs one conversation at a time. StartDialogue shows the speaker name, queues the sentences and
 * shows the first. Each DisplayNextSentense call dequeues the next sentence and types it letter by
 * letter. An empty queue sets the isDialogue animator bool to false instead of typing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{

    public GameObject panel;
    public Text dialogueNCP;
    public Text nCPName;
    public Animator dialogueUI;
    private Queue<string> sentenses;
    public static DialogueManager instance;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.Log("Il y'a plus d'une instance de DialogueManager");
            return;
        }
        instance = this;
        
        // Only the first instance creates the queue.
        sentenses = new Queue<string>();
    }

    private void Start()
    {
    }

    public void StartDialogue(Dialogue dialogue)
    {
        nCPName.text = dialogue.name;

        // Clearing drops sentences left over from an interrupted conversation.
        sentenses.Clear();

        foreach (string sentence in dialogue.sentenses)
        {
            sentenses.Enqueue(sentence);
        }
        DisplayNextSentense(); 
    }

    public void DisplayNextSentense()
    {
        // A dialogue with no sentences closes at once.
        if(sentenses.Count == 0)
            {
                EndDialogue();
                return;
            }  
            
        string sentense = sentenses.Dequeue();
        // Stopping the previous typing coroutine keeps two sentences from appending to the same
        // text.
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentense));
        
    }

    private void EndDialogue()
    {
        Debug.Log("fin du dialogue");
        dialogueUI.SetBool("isDialogue", false);
    }

    IEnumerator TypeSentence (string sentence)
    {
        dialogueNCP.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueNCP.text += letter;
            // At 0.05 s per character, a 40-character sentence takes about 2 seconds to appear.
            yield return new WaitForSeconds(0.05f);
        }

    }
}
