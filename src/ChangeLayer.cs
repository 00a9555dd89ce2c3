/*
 * When the player enters this trigger, the player's sprite drops to sorting order -9, beneath
 * higher orders, and the house collider becomes a trigger. Leaving restores order 50 and a solid
 * collider.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class ChangeLayer : MonoBehaviour
{
    public TilemapCollider2D house;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            other.GetComponent<SpriteRenderer>().sortingOrder = -9;
            house.isTrigger = true;
           
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            other.GetComponent<SpriteRenderer>().sortingOrder = 50;
            house.isTrigger = false;
        }
    }
}
