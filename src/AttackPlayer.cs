/*
 * Plays the player's attack animation in the direction the player faces. It checks which compass
 * point PlayerMovement has put the attack spot on, flips the attack sprite to match, and runs a
 * coroutine that holds a horizontal or vertical animator bool true for 0.7 seconds. Other scripts
 * start it through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackPlayer : MonoBehaviour
{
    public PlayerMovement playerMovement;
    
    public SpriteRenderer spriteAttack;
    private Animator anim;
    public static AttackPlayer instance;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de AttackPlayer");
            // A second instance stops here, so its animator reference stays unset.
            return;
        }
        instance = this;

        // Awake runs before PlayerMovement's Start, so this reads the attackSpot already assigned
        // on PlayerMovement in the scene, not the one Start later finds by tag.
        anim = playerMovement.attackSpot.GetComponent<Animator>();
        spriteAttack = playerMovement.attackSpot.GetComponent<SpriteRenderer>();
       
    }

    /**
     * Effectue l'animation du joueur en fonction du point cardinaux ou il se trouve
     */
    public void AnimationAttack()
    {
        // Index 0 is W and 2 is E, and both use the horizontal animation, mirrored on X for W.
        // Index 1 (N) and 3 (S) use the vertical one, mirrored on Y for S. If the spot matches no
        // point, nothing plays.
        if(playerMovement.attackSpot.transform.position == playerMovement.cardinalPoints[0].transform.position)
        {
            spriteAttack.flipX = true;
            spriteAttack.flipY = false;
           StartCoroutine(AnimationAttackHorizontal());
        }
        else if (playerMovement.attackSpot.transform.position == playerMovement.cardinalPoints[2].transform.position)
        {
            spriteAttack.flipX = false;
            spriteAttack.flipY = false;
            StartCoroutine(AnimationAttackHorizontal());
        }
        else if(playerMovement.attackSpot.transform.position == playerMovement.cardinalPoints[1].transform.position)
        {
            spriteAttack.flipX = false;
            spriteAttack.flipY = false;
            StartCoroutine(AnimationAttackVertical());
        }
        else if(playerMovement.attackSpot.transform.position == playerMovement.cardinalPoints[3].transform.position)
        {
            spriteAttack.flipX = false;
            spriteAttack.flipY = true;
            StartCoroutine(AnimationAttackVertical());
        }
    }

    private IEnumerator AnimationAttackHorizontal()
    {
        anim.SetBool("isAttackHorizontal", true);
        // The bool stays true for 0.7 s and is then reset, so the animator can leave the attack
        // state.
        yield return new WaitForSeconds(0.7f);
        anim.SetBool("isAttackHorizontal", false);
        yield return new WaitForSeconds(0);
    }

    private IEnumerator AnimationAttackVertical()
    {
        
        anim.SetBool("isAttackVertical", true);
        yield return new WaitForSeconds(0.7f);
        anim.SetBool("isAttackVertical", false);
        yield return new WaitForSeconds(0);
     
    }
}
