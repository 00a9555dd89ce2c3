/*
 * Coin pickup: when the player's collider enters, it adds coinValue to the inventory and destroys
 * itself.
 */
using UnityEngine;

public class PickUpCoin : MonoBehaviour
{
    public int coinValue;
    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            InventoryPlayer.instance.AddCoin(coinValue);
            Destroy(this.gameObject);
        }
    }
}
