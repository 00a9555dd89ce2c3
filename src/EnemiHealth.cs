using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemiHealth : MonoBehaviour
{
    //le script de l'enemi ou sont donné les valeur de base
    public Enemi enemi;
    // l'objet de l'enemi
    public GameObject objectEnemi;
    // l'animateur de l'enemi
    public Animator animator;
    //l'enemi sprite
    public SpriteRenderer sprite;
    // la vie max
    public int healthPointsMax;
    // la vie actuel
    public int currentHealthPoints;
    // vérifie si le joueur atteint l'enemi
    public bool wasAttacked = false;
    private bool isDead = false;

    private void Start() {
        // initie les valeur de l'enemi
        sprite = objectEnemi.GetComponent<SpriteRenderer>();
        // Stats must be computed before the max and current health are copied from them.
        enemi.SetStat();
        healthPointsMax = enemi.healthPointEnemi;
        currentHealthPoints = healthPointsMax;
    }


    /**
     * détecte si le joueur appuie sur la touche pour l'attaquer
     */
    void Update()
    {
        // Attacks only count while the player's attack zone overlaps this living enemy, as set by
        // the trigger callbacks.
        if (wasAttacked && !isDead)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                AttackPlayer.instance.AnimationAttack();
                // Damage is read from the player's current stats on each hit, so level-ups apply
                // at once.
                TakeDamage(PlayerManager.instance.damagePlayer);
            }
        }
    }

    /**
     * Fonction qui calcul les dégat que l'enemi prend
     */
    private void TakeDamage(int damage)
    {
        // Health is clamped to zero; a hit that reaches or passes zero kills the enemy.
        if(currentHealthPoints - damage <= 0)
        {
            currentHealthPoints = 0;
            isDead = true;
        }
        else
        {
            currentHealthPoints -= damage;
            // The bar is only refreshed on a non-lethal hit, since a dead enemy's UI is not
            // updated.
            EnemyHealthBar.instance.setHealth(currentHealthPoints);
        }
        if (isDead)
        {
            Die();
        }    
        // The flash coroutine runs on this object, so it stops if the object is destroyed.
        StartCoroutine(HitFlash());     
    }

    public void Die()
    {
        // Experience is granted before the object is destroyed, which may trigger a level-up.
        ExperienceBar.instance.SetExp(enemi.expGain);
        StartCoroutine(animatorDead());
        // The object stays for the second that the death animation takes.
        Destroy(this.gameObject, 1);
    }
    /**
     * Effectue l'animation de l'enemi quand il meurt
     */
    private IEnumerator animatorDead() 
    {
       objectEnemi.GetComponent<Animator>().SetBool("isDead", isDead);
       yield return new WaitForSeconds(1);
    }

    /**
     * Fait clignoter l'enemi quand il est touché
     */
    public IEnumerator HitFlash()
    {
        sprite.color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        sprite.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
    }

/**
* Detecte si l'enemi est a porté si une attaque du joueur le touche
*/
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("PlayerAttack"))
        {
            wasAttacked = true;
            EnemyProfil.instance.SetProfil(gameObject.GetComponent<SpriteRenderer>().sprite);
            EnemyUI.instance.enemyUI.SetActive(true);
            // A damaged enemy keeps its current value on the shared bar; a full-health one resets
            // the bar to its maximum.
            if(currentHealthPoints != healthPointsMax)
            {
               // The shared bar is reused by every enemy, so its maximum must be set to this
               // enemy's before showing health.
               EnemyHealthBar.instance.maxHealth   = healthPointsMax;
               EnemyHealthBar.instance.sliderHealh.maxValue = healthPointsMax;
               EnemyHealthBar.instance.setHealth(currentHealthPoints);
            }
            else
            {
                EnemyHealthBar.instance.SetHealtMax(healthPointsMax);
            }
            EnemyLevelIndicator.instance.setLvlEnemy(enemi.enemiLvl);
        }
    }

    /**
    * Detecte si l'enemi ne ets plus a porté
    */
    private void OnTriggerExit2D(Collider2D other)
    {
        // Only the player's attack zone leaving clears the flag and hides the enemy panel.
        if(other.CompareTag("PlayerAttack"))
        {
            wasAttacked = false;
            EnemyUI.instance.enemyUI.SetActive(false);
        }
    }
}
