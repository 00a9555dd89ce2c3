/*
 * Shows the player's health as a slider, a gradient-tinted fill image and a "current/max" label.
 * SetMaxHealth sets the maximum and fills the bar; SetHealth moves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider slider;
    public Gradient gradient;
    public Image image;
    public Text healthPointsAccount;
    public int healthMax;

    public static HealthBar instance;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de AttackPlayer");
            return;
        }

        instance = this;
    }

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
        // A full bar takes the gradient's end colour.
        image.color = gradient.Evaluate(1f);
        healthMax = health;
        healthPointsAccount.text = string.Format("{0}/{1}", health, health);
    }

    public void SetHealth(int health)
    {
        slider.value = health;
        // normalizedValue is the filled share of the slider's range, so 30 of 100 picks the
        // gradient colour at 0.3.
        image.color = gradient.Evaluate(slider.normalizedValue);
        healthPointsAccount.text = string.Format("{0}/{1}", health, healthMax);
    }
}
