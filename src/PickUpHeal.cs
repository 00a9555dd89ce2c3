using UnityEngine;

public class PickUpHeal : MonoBehaviour
{
    public ObjectHeal objectHeal;
   
    
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("Player"))
        {
            PlayerHeal(objectHeal.healPoint);
            // Destroyed right after healing so the pickup cannot trigger twice.
            Destroy(this.gameObject);
        }
    }
    /**
    * Soigne le joueur
    */
    private void PlayerHeal(int health) 
    {
        // Health is added with no cap at the maximum, so the bar can show more than its maximum.
        PlayerHealth.instance.currentHealth += health;
        HealthBar.instance.SetHealth(PlayerHealth.instance.currentHealth);
    }
}
