using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    // Stat du joueur
    public string playerName;
    
    /// <summary>
    /// Base stats at level 1; each level-up adds fixed amounts in the setters below.
    /// </summary>
    public int HealthPoints = 100;
    public int armorPoints = 1;
    public int ManaPoints = 10;
    public int damagePlayer = 10;
    public int EXPPoints;
    public int maxExpPoints = 1000;
    public int playerLvl = 1;

    public static PlayerManager instance;

    private void Awake()
    {
        if (instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instace de PlayerManager dans la scene");
            return;
        }
        instance = this;

        // The UI bars must have their Awake run first, since their instances are used here.
        ExperienceBar.instance.SetMaxExp(maxExpPoints);
        ManaBar.instance.SetMaxMana(ManaPoints);
        LevelIndicator.instance.SetLvl(playerLvl);
    }

    public void SetPlayerStat() 
    {
        // Each level adds 50 health, 5 mana, 1000 to the experience cap and 5 damage.
        SetHealth();
        SetManapoints();
        SetMaxExpPoints();
        SetDamagePlayer();
        // The health and mana bars and the level text show the new stats.
        HealthBar.instance.SetMaxHealth(HealthPoints);
        ManaBar.instance.SetMaxMana(ManaPoints);
        LevelIndicator.instance.SetLvl(playerLvl);
    }
    /**
     * Ajoute les points de vie
     */
    private void SetHealth()
    {
        HealthPoints += 50;
    }
    /**
     * ajoute les point de mana
     */ 
    private void SetManapoints()
    {
        ManaPoints += 5;
    }
    /**
     * ajoute les point d'experience necessaire pour le prochain level
     */
    private void SetMaxExpPoints()
    {
        // The cap grows linearly: 1000 at level 1, 2000 at level 2, 3000 at level 3.
        maxExpPoints += 1000;
    }
    /**
     * ajoute les points de dégats du joueur
     */ 
    private void SetDamagePlayer()
    {
        damagePlayer += 5;
    }
    /**
     * Met a jour le niveau du joueur
     */
    public void LevelUp()
    {
        // The level is raised before the stats so the indicator shows the new level.
        playerLvl++;
        SetPlayerStat();
    }  
}
