using UnityEngine;
using UnityEngine.UI;
public class LevelIndicator : MonoBehaviour
{
    public Text lvlCount;

    public static LevelIndicator instance;

    private void Awake() 
    {
        if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de LvlvIndicator dans la scene");
            return;
        }
        instance = this;
    }

    /** 
    * mise a jour en fonction du niveau actuel du personnage
    */
    public void SetLvl(int lvl)
    {
        // Shows the player's level as plain text.
        lvlCount.text = lvl.ToString();
    }
}
