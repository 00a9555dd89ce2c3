/*
 * Singleton that writes an enemy's level number into a text label. The first instance to wake
 * becomes the shared one; later ones only log a warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyLevelIndicator : MonoBehaviour
{
    public Text lvlEnemy;

    public static EnemyLevelIndicator instance;

    private void Awake()
    {
        if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instance de EnemyLevelIndicator dans cette scene");
            return;
        }
        instance = this;
    }

    public void setLvlEnemy(int lvl)
    {
        lvlEnemy.text = lvl.ToString();
    }
}
