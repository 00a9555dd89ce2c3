/*
 * Heal pickup: on player contact it raises PlayerHealth's current health by healPoint, refreshes
 * the health bar, and destroys itself.
 */
using UnityEngine;

public class PickUpHeal : MonoBehaviour
{
    public ObjectHeal objectHeal;
   
    
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("Player"))
        {
            PlayerHeal(objectHeal.healPoint);
            Destroy(this.gameObject);
        }
    }
    /**
    * Soigne le joueur
    */
    private void PlayerHeal(int health) 
    {
        // Health is capped at the player's maximum.
        PlayerHealth.instance.currentHealth = Mathf.Min(PlayerHealth.instance.currentHealth + health, PlayerManager.instance.HealthPoints);
        // For example, 80 health plus a 30-point heal with a maximum of 100 gives 100.
        HealthBar.instance.SetHealth(PlayerHealth.instance.currentHealth);
    }
}
