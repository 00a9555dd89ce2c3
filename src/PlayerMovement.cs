/*
 * Reads axis input each frame and moves the player along one axis at a time. It places the attack
 * spot on the matching compass point and sets the animator flags and sprite flip. At Start it
 * collects the compass points by tag and sorts them so indexes 0 to 3 mean W, N, E and S;
 * AttackPlayer relies on that order and on the spot sitting exactly on a point.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    public Animator animator;
    private bool isHorizontalMovement = false;
    private bool isMovementBottom = false;
    private bool isMovementTop = false;
    private bool isFlip = false;
    private Rigidbody2D rb;
    public GameObject attackSpot;
    private SpriteRenderer _spriteRenderer;
    public GameObject[] cardinalPoints; // W - N - E - S
    private Vector2 direction;
    /// <summary>
    /// Distance per second, applied with the fixed time step in MovePlayer.
    /// </summary>
    private float moveSpeed = 3f;
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        _spriteRenderer = GetComponent<SpriteRenderer>();

        // Start replaces the inspector reference with the object tagged PlayerAttack.
        attackSpot = GameObject.FindGameObjectWithTag("PlayerAttack");
        // Points come from a tag search in no set order, so they are sorted W, N, E, S by their side.
        cardinalPoints = GameObject.FindGameObjectsWithTag("CardinalPoints");
        // Comparing Side(b) to Side(a) sorts from the largest angle to the smallest.
        System.Array.Sort(cardinalPoints, (a, b) => Side(b).CompareTo(Side(a)));
        
    }

    /**
    * Angle du point autour du joueur, tourné d'un huitième de tour: W, N, E, S en décroissant
    */
    float Side(GameObject point)
    {
        // Works on the offset from the player, so only each point's position relative to the
        // player at Start matters.
        Vector3 offset = point.transform.position - transform.position;
        // Atan2 of (y−x, x+y) is the offset's angle turned back by 45°. W (−1,0) gives 135°, N
        // 45°, E −45° and S −135°, so a descending sort gives W, N, E, S, with the ±180° wrap on
        // the SW diagonal.
        return Mathf.Atan2(offset.y - offset.x, offset.x + offset.y);
    }
    void Update()
    {
        direction.x = Input.GetAxisRaw("Horizontal");
        direction.y = Input.GetAxisRaw("Vertical");

        // Only an exact 1 or −1 on one axis with 0 on the other moves the player. Moving right
        // sets isFlip and puts the spot on index 2 (E).
        if (direction.x == 1 && direction.y == 0)
        {
            isHorizontalMovement = true;
            isMovementTop = false;
            isMovementBottom = false;
            isFlip = true;
            attackSpot.transform.position = cardinalPoints[2].transform.position;
            MovePlayer();
        }
         else if (direction.x == -1 && direction.y == 0)
        {
            isHorizontalMovement = true;
            isMovementTop = false;
            isMovementBottom = false;
            attackSpot.transform.position = cardinalPoints[0].transform.position;
            isFlip = false;
            MovePlayer();
        }
        else if ( direction.y == 1 && direction.x == 0)
        {
            isHorizontalMovement = false;
            isMovementTop = true;
            isMovementBottom = false;
            attackSpot.transform.position = cardinalPoints[1].transform.position;
            isFlip = false;
            MovePlayer();
        }
        else if ( direction.y == -1 && direction.x == 0)
        {
            isHorizontalMovement = false;
            isMovementTop = false;
            isMovementBottom = true;
            attackSpot.transform.position = cardinalPoints[3].transform.position;
            isFlip = false;
            MovePlayer();
        }
        else
        { 
            // On diagonal or no input the player does not move, the flags clear, and the attack
            // spot stays where the last move left it.
            isHorizontalMovement = false;
            isFlip = false;
            isMovementTop = false;
            isMovementBottom = false;
        }

        Flip();

        // The flags are written every frame, so these bools fall back to false as soon as input
        // stops.
        animator.SetBool("isVerticalMovement", isHorizontalMovement);
        animator.SetBool("isTopMovement", isMovementTop);
        animator.SetBool("IsBothMovement", isMovementBottom);
    }

    void MovePlayer()
    {
        // The step is direction × 3 × fixedDeltaTime; with a 0.02 s fixed step, each call moves
        // 0.06 units.
        rb.MovePosition(rb.position + direction * moveSpeed * Time.fixedDeltaTime);
        
    }

    /**
    * Flip le sprite en fonction de l'orientation du joueur
    */
    void Flip()
    {
        // Only rightward movement sets isFlip, so the sprite is mirrored on X while moving right
        // and unmirrored otherwise, including when idle.
        if(!isFlip)
        {
            _spriteRenderer.flipX = false;
        }
        else{
            _spriteRenderer.flipX = true;
        }
    }
    
}
