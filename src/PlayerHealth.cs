using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    private int maxHealthPoints;
    public int currentHealth;

    private bool isInvinsible = false;
    private float invicibilityDelay = 3;
    private float invicibilityFlash = 0.2f;
    public GameObject player;
    private SpriteRenderer spriteRenderer;

    public static PlayerHealth instance;

    private void Awake()
    {
        if(instance != null)
        {
            Debug.LogWarning("Il y'a plus d'une instace de PlayerHealth dans la scene");
            return;
        }
        instance = this;
        spriteRenderer = player.GetComponent<SpriteRenderer>();
    }

    private void Start()
    {

        // Player health must be initialized after PlayerManager's Awake has set its instance.
        maxHealthPoints = PlayerManager.instance.HealthPoints;
        currentHealth = maxHealthPoints;

        HealthBar.instance.SetMaxHealth(maxHealthPoints);
    }

    // Les dégat du jouer sont déclenché par ce bouton
     void Update()
    {

        if (Input.GetKeyDown(KeyCode.K))
        {
            TakeDamage(20);
        }
        // The bar is refreshed every frame, so changes from other scripts show without a call
        // here.
        HealthBar.instance.SetHealth(currentHealth);

    }

    /**
     * Permet de calculer les dégat que le joueur a reçu
     */
    public void TakeDamage(int damage)
    {
        if (!isInvinsible)
        {
            
            // Health is clamped to zero instead of going negative.
            if(currentHealth - damage <= 0)
            {
                currentHealth = 0;
            }
            else
            {
                currentHealth -= damage;
            }
            // Invincibility and both coroutines start only on a hit that lands.
            isInvinsible = true;
            StartCoroutine(InvinsibleFlash());
            StartCoroutine(HandleInvincibilityDelay());     
        }
    }

    /**
     * Vérifie si le personnage est mort
     */
    private bool IsDead(int health)
    {
        if (health == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /**
     * quand le perso est touché clignote pour montrer l'invincibilité du joueur
     */
    public IEnumerator InvinsibleFlash()
    {
        // Blinks at 0.2 seconds each way until invincibility ends, about 7 cycles in 3 seconds.
        while (isInvinsible)
        {
            spriteRenderer.color = new Color(1, 1, 1, 0);
            yield return new WaitForSeconds(invicibilityFlash);
            spriteRenderer.color = new Color(1, 1, 1, 1);
            yield return new WaitForSeconds(invicibilityFlash);
        }
    }

    /* met fin a l'invincibilité du joueur apres le delai */
    public IEnumerator HandleInvincibilityDelay()
    {
        yield return new WaitForSeconds(invicibilityDelay);
        isInvinsible = false;
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.CompareTag("Enemie"))
        {

        }
    }
}
