using UnityEngine;

[System.Serializable]
public class Enemi 
{
    // nom de l'enemi
    public string enemiType;
    // les points de vie de base
    public int healthPointEnemiBase;
    // l'experience de base
    public int expGainBase;

    // le niveau de l'enemi
    public int enemiLvl;
    // ses points de vie
    public int healthPointEnemi;
    // les dégats donné
    public int damageEnemi;
    // l'experience donné
    public int expGain;

    /**
     * fonction qui initie les stat de l'enemi
     */
    public void SetStat()
    {
        // Health and experience are derived from the serialized level and bases, so those must be
        // set before this runs.
        Debug.Log("j'initie le monstre");
        SetHealthPoints();
        SetExpGain();
    }

    /**
     * Calcul la vie du monstre
     */ 
    private void SetHealthPoints()
    {
        // Dividing by 2d keeps the half-level fraction; an integer division would drop it.
        double  div = enemiLvl / 2d;
        double multiple = healthPointEnemiBase * div;
        // Health is base times half the level, rounded by Convert: base 30 at level 3 gives 30 *
        // 1.5 = 45.
        healthPointEnemi = System.Convert.ToInt32(multiple);
    }

    /**
     * Calcul l'expérience donné a la mort de l'enemi
     */
    private void SetExpGain()
    {
        // Experience grows linearly with level: base 20 at level 4 gives 80.
        expGain = (expGainBase * enemiLvl);
    }
}
