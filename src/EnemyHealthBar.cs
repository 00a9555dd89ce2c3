/*
 * Singleton UI for the targeted enemy's health: a slider and a "current/max" label. SetHealtMax
 * sets a new maximum and fills the bar. setHealth moves the bar and label against the stored
 * maxHealth, so the maximum must be set first.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnemyHealthBar : MonoBehaviour
{
    public Slider sliderHealh;
    public Text healthPointsEnemy; 
    public int maxHealth;
    public static EnemyHealthBar instance;

    private void Awake()
    {
        if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de EnemyHealthBar dans cette scene");
            return;
        }
        instance = this;
    }

    /**
    * Set le maximum de point de vie de l'enemi
    */  
    public void SetHealtMax(int health)
    {
        // maxValue is set before value so the slider does not clamp the new value to the old
        // maximum.
        sliderHealh.maxValue = health;
        sliderHealh.value = health;
        maxHealth = health; 
        // For health 40 the label reads "40/40".
        healthPointsEnemy.text = string.Format("{0}/{1}", health , maxHealth ); 
    }

    /**
    * Set la vie actuel de l'enemi
    */ 
    public void setHealth(int health)
    {
        sliderHealh.value = health;
        healthPointsEnemy.text = string.Format("{0}/{1}", health , maxHealth);
    }
}
