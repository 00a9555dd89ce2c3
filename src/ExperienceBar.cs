/*
 * Adds experience to a slider and levels the player up when the bar fills. It then empties the bar
 * and takes the new threshold from PlayerManager.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class ExperienceBar : MonoBehaviour
{
    public Slider slider;
    public static ExperienceBar instance;

    public int currentExp;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de ExperienceBar");
            return;
        }
        instance = this;
    }

    public void SetMaxExp(int exp)
    {
        slider.maxValue = exp;
        slider.value = currentExp;
    }

    public void SetExp(int exp) 
    {
        currentExp += exp;
        slider.value = currentExp;
        // The slider clamps to maxValue, so any total that reaches it counts. With 950 of 1000,
        // gaining 100 shows 1000, levels up, and the extra 50 is dropped.
        if(slider.value == slider.maxValue)
        {
            PlayerManager.instance.LevelUp();
            currentExp = 0;
            // LevelUp has already raised maxExpPoints, and currentExp was zeroed first because
            // SetMaxExp writes it into the slider.
            SetMaxExp(PlayerManager.instance.maxExpPoints);
        }

    }


}
