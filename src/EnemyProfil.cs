/*
 * Singleton holding the UI image that shows the current enemy's portrait; SetProfil swaps in the
 * given sprite. The first instance to wake becomes shared, and later ones log a warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyProfil : MonoBehaviour
{
    public Image enemyProfil;

    public static EnemyProfil instance;

    private void Awake()
    {
         if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de EnemyProfil dans cette scene");
            return;
        }
        instance = this;
    }

    /**
    * set l'image qui represente le profil de l'enemi
    */ 
    public void SetProfil(Sprite sprite)
    {
        enemyProfil.sprite = sprite;
    }
}
