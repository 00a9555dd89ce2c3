using UnityEngine;
using UnityEngine.UI;

public class NPC : MonoBehaviour
{
    public Dialogue dialogue;
    public bool isClose = false;

    private void Update() 
    {
        // Dialogue can only start while the player's attack zone is inside this character's
        // trigger.
        if (isClose)
        {
            if(Input.GetKeyDown(KeyCode.E))
                {
                    DialogueTriggerd();
                }
        }
    }
 
    public void DialogueTriggerd()
    {
        // Ouvrir la boite de dialogue en passant les info necessaire
        DialogueManager.instance.StartDialogue(dialogue);

        //Afficher la fenetre de dialogue
        DialogueManager.instance.dialogueUI.SetBool("isDialogue", true);
        
    }

    /**
    * detecte si le joueur est a porté du PNJ 
    */
     private void OnTriggerEnter2D(Collider2D other) 
     {
         // Range is checked against the player's attack zone, not the player body.
         if(other.CompareTag("PlayerAttack"))
         {
            isClose = true;
            // The shared indicator text is overwritten by whichever character was entered last.
            InteractWorld.instance.indicator.text = "Appuyer sur \"E\" pour dialoguer";
         }
     }

    /**
    * detecte  si le joueur n'est plus a porté du PNJ 
    */
     private void OnTriggerExit2D(Collider2D other)
     {
          if(other.CompareTag("PlayerAttack"))
         {
            isClose = false;
            // Leaving any character clears the shared text, even if another is still in range.
            InteractWorld.instance.indicator.text = null;
         }
     }
}
