/*
 * Singleton UI for the player's mana: a slider and a "current/max" label. SetMaxMana sets the
 * maximum and fills the bar; SetMana moves it against that stored maximum.
 */
using UnityEngine;
using UnityEngine.UI;
public class ManaBar : MonoBehaviour
{
    public Slider sliderMana;
    public Text manaTextIndicator;
    /// <summary>
    /// Set only by SetMaxMana; until then it is 0.
    /// </summary>
    private int maxMana;
    public static ManaBar instance;

    private void Awake()
    {
        if(instance !=null){
            Debug.LogWarning("il y'a plus d'une instance de ManaBar dans la scene");
            return;
        }
        instance = this;
    }

    /**
    * Set le point de mana total du personnage
    */
    public void SetMaxMana(int mana)
    {
        sliderMana.maxValue = mana;
        sliderMana.value = mana;
        maxMana = mana;
        manaTextIndicator.text = string.Format("{0}/{1}", mana, maxMana);
    }

    /**
    * Set les points de mana actuel du personnage
    */ 
    public void SetMana(int mana)
    {
        sliderMana.value = mana;
        // For example, SetMaxMana(10) then SetMana(4) shows "4/10".
        manaTextIndicator.text = string.Format("{0}/{1}", mana, maxMana);
    }

}
