/*
 * Singleton UI for an enemy's mana: a slider and a "current/max" label. setManaMax sets the
 * maximum and fills the bar, and setMana moves it against that stored maximum.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnemyManaBar : MonoBehaviour
{
    public Slider sliderMana;
    public Text manaPointsEnemy;
    /// <summary>
    /// Set only by setManaMax; until then it is 0.
    /// </summary>
    private int maxMana;
    public static EnemyManaBar instance;

    private void Awake()
    {
        if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de EnemyManaBar dans cette scene");
            return;
        }
        instance = this;
    }

    /**
    * Set le mana maximum de l'enemi
    */
    public void setManaMax (int mana)
    {
        sliderMana.maxValue = mana;
        sliderMana.value = mana;
        maxMana = mana; 
        manaPointsEnemy.text = string.Format("{0}/{1}", mana, maxMana); 
    }

    /**
    * Set le mana de l'enemi actuel
    */
    public void setMana(int mana)
    {
        sliderMana.value = mana;
        // For example, setManaMax(30) then setMana(12) shows "12/30".
        manaPointsEnemy.text = string.Format("{0}/{1}", mana, maxMana); 
    }
}
