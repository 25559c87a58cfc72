/*
 * Runs the three consumable in-game powers, each through a public method called from its button.
 * Every use spends one stored charge, applies the effect to objects found by the Enemy, BigZombie
 * and Dog tags, counts the use for achievements and saves the new count. Charges are kept under
 * "{name}_AMOUNT" keys built from Configurations.Instance.specialPowerups, where index 0 is food,
 * 1 is explosion and 2 is thunder. A button is made non-interactable once its count reaches zero.
 * Coroutines end the timed effects: the thunder visual after three seconds, the explosion visual
 * after one, and the food lure after three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpecialAttackManager : MonoBehaviour
{
    public GameObject thunderAttack;
    public Button thunderAttackButton;
    public GameObject explosion;
    public Button explosionAttackButton;
    public Button foodAttackButton;
    public TouchManager touchManager;
    /// <summary>
    /// Each amount is the number of charges left for its power: Start loads it, each use lowers it
    /// by one and saves it, and its Text shows it.
    /// </summary>
    public int thunderAttackAmount;
    public Text thunderAttackAmountTxt;

    public int explosionAttackAmount;
    public Text explosionAttackAmountTxt;

    public int foodAttackAmount;
    public Text foodAttackAmountTxt;

    // Start is called before the first frame update
    void Start()
    {
        // The saved count wins, and alreadyGiven is only the starting count when no key exists
        // yet; for example, a new player with alreadyGiven 2 starts with two lures.
        foodAttackAmount = PlayerPrefs.GetInt(string.Format("{0}_AMOUNT", Configurations.Instance.specialPowerups[0].name), Configurations.Instance.specialPowerups[0].alreadyGiven);
        explosionAttackAmount = PlayerPrefs.GetInt(string.Format("{0}_AMOUNT", Configurations.Instance.specialPowerups[1].name), Configurations.Instance.specialPowerups[1].alreadyGiven);
        thunderAttackAmount = PlayerPrefs.GetInt(string.Format("{0}_AMOUNT", Configurations.Instance.specialPowerups[2].name), Configurations.Instance.specialPowerups[2].alreadyGiven);

        // A count of zero or below makes the button non-interactable, while it stays visible with
        // its count shown.
        if(foodAttackAmount <= 0)
        {
            foodAttackButton.interactable = false;
        }

        if(explosionAttackAmount <= 0)
        {
            explosionAttackButton.interactable = false;
        }

        if(thunderAttackAmount <= 0)
        {
            thunderAttackButton.interactable = false;
        }

        thunderAttackAmountTxt.text = thunderAttackAmount.ToString();
        explosionAttackAmountTxt.text = explosionAttackAmount.ToString();
        foodAttackAmountTxt.text = foodAttackAmount.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartElectricAttack()
    {
        // With no charges left the call does nothing, so nothing is spent or counted.
        if(thunderAttackAmount > 0)
        {
            GameManager._instance.BoosterPlaySound("Electric");

            // The effect and its button only toggle when the effect is not already showing, but
            // the charge below is spent either way. Hiding the button blocks further clicks until
            // ElectricAttackStop shows it again.
            if (thunderAttack.activeSelf == false)
            {
                thunderAttack.SetActive(true);
                thunderAttackButton.gameObject.SetActive(false);
                StartCoroutine(ElectricAttackStop());
            }

            thunderAttackAmount--;
            AchievementManager._instance.AchievementUnlocked(5);
            AchievementManager._instance.electricUsed++;
            PlayerPrefs.SetInt("ELECTRIC_USED", AchievementManager._instance.electricUsed);
            AchievementManager._instance.PowerUsed();

            thunderAttackAmountTxt.text = thunderAttackAmount.ToString();
            // Saved right after the decrement, so a spent charge stays spent if the app closes;
            // the key uses index 2, the same entry Start read.
            PlayerPrefs.SetInt(string.Format("{0}_AMOUNT", Configurations.Instance.specialPowerups[2].name), thunderAttackAmount);

            if (thunderAttackAmount <= 0)
            {
                thunderAttackButton.interactable = false;
            }
        }
        
    }

    /// <summary>
    /// Three seconds after activation, this hides the thunder object and brings its button back;
    /// this class touches no enemies for thunder.
    /// </summary>
    IEnumerator ElectricAttackStop()
    {
        yield return new WaitForSeconds(3f);
        thunderAttack.SetActive(false);
        thunderAttackButton.gameObject.SetActive(true);
    }

    public void ExplosionAttack()
    {
        if(explosionAttackAmount > 0)
        {
            GameManager._instance.BoosterPlaySound("Bomb");

            if (explosion.activeSelf == false)
            {
                explosion.SetActive(true);
                explosionAttackButton.gameObject.SetActive(false);
            }

            // Targets are looked up by tag at the moment of the blast, so only objects already in
            // the scene are affected.
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            GameObject[] bigZombies = GameObject.FindGameObjectsWithTag("BigZombie");
            GameObject[] dogs = GameObject.FindGameObjectsWithTag("Dog");

            foreach (GameObject enemy in enemies)
            {
                // Vector2.Distance drops z, so the radius is a circle in the x-y plane; an enemy
                // offset (3, 4) from the explosion is exactly 5 away and survives, since the test
                // is strictly less than 5.
                if (Vector2.Distance(enemy.transform.position, explosion.transform.position) < 5f)
                {
                    enemy.GetComponent<Enemy>().smashed = true;
                    enemy.GetComponent<Enemy>().animator.SetTrigger("Death");

                    // The score rises by each kill's scoresGiveOnKill and the label is rewritten
                    // per kill; for example, 100 plus a 10-point enemy shows "Score: 110".
                    GameManager._instance.scores = GameManager._instance.scores + enemy.GetComponent<Enemy>().scoresGiveOnKill;
                    TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();

                    // The object is removed one second after its Death trigger is set, not at
                    // once.
                    Destroy(enemy.gameObject, 1f);
                }
            }

            foreach (GameObject bigZombie in bigZombies)
            {
                if (Vector2.Distance(bigZombie.transform.position, explosion.transform.position) < 5f)
                {
                    bigZombie.GetComponent<BigZombie>().smashed = true;
                    bigZombie.GetComponent<BigZombie>().animator.SetTrigger("Death");

                    GameManager._instance.scores = GameManager._instance.scores + bigZombie.GetComponent<BigZombie>().scoresGiveOnKill;
                    TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();

                    Destroy(bigZombie.gameObject, 1f);
                }
            }

            // Dogs have no distance test, so every Dog-tagged object in the scene is killed and
            // scored.
            foreach (GameObject dog in dogs)
            {
                dog.GetComponent<Dog>().smashed = true;
                dog.GetComponent<Dog>().animator.SetTrigger("Death");

                GameManager._instance.scores = GameManager._instance.scores + dog.GetComponent<Dog>().scoresGiveOnKill;
                TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();

                Destroy(dog.gameObject, 1f);
                
            }

            // Started on every use, so one second later the blast is hidden and its button
            // restored, even if the blast was already showing.
            StartCoroutine(ExplosionStop());
            explosionAttackAmount--;
            AchievementManager._instance.AchievementUnlocked(7);
            AchievementManager._instance.bombUsed++;
            PlayerPrefs.SetInt("BOMBS_USED", AchievementManager._instance.bombUsed);
            AchievementManager._instance.PowerUsed();


            explosionAttackAmountTxt.text = explosionAttackAmount.ToString();
            // Index 1 is the explosion entry, matching the key Start read for this count.
            PlayerPrefs.SetInt(string.Format("{0}_AMOUNT", Configurations.Instance.specialPowerups[1].name), explosionAttackAmount);

            if (explosionAttackAmount <= 0)
            {
                explosionAttackButton.interactable = false;
            }
        }

    }

    IEnumerator ExplosionStop()
    {
        yield return new WaitForSeconds(1f);
        explosion.SetActive(false);
        explosionAttackButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Lures every tagged enemy at once, regardless of distance, by setting foodAvailable and the
    /// Confused trigger; FoodAttackStop undoes both three seconds later.
    /// </summary>
    public void FoodAttack()
    {
        if(foodAttackAmount > 0)
        {
            GameManager._instance.BoosterPlaySound("Meat");

            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            GameObject[] bigZombies = GameObject.FindGameObjectsWithTag("BigZombie");
            GameObject[] dogs = GameObject.FindGameObjectsWithTag("Dog");

            foreach (GameObject enemy in enemies)
            {
                enemy.GetComponent<Enemy>().foodAvailable = true;
                enemy.GetComponent<Enemy>().animator.SetTrigger("Confused");
            }

            foreach (GameObject bigZombie in bigZombies)
            {
                bigZombie.GetComponent<BigZombie>().foodAvailable = true;
                bigZombie.GetComponent<BigZombie>().animator.SetTrigger("Confused");
            }

            foreach (GameObject dog in dogs)
            {
                dog.GetComponent<Dog>().foodAvailable = true;
                dog.GetComponent<Dog>().animator.SetTrigger("Confused");
            }

            // A lure used within the three seconds restarts them.
            StopCoroutine("FoodAttackStop");
            StartCoroutine("FoodAttackStop");
            foodAttackAmount--;
            AchievementManager._instance.AchievementUnlocked(3);
            AchievementManager._instance.meatUsed++;
            PlayerPrefs.SetInt("MEAT_USED", AchievementManager._instance.meatUsed);
            AchievementManager._instance.PowerUsed();

            foodAttackAmountTxt.text = foodAttackAmount.ToString();
            // Index 0 is the food entry, matching the key Start read for this count.
            PlayerPrefs.SetInt(string.Format("{0}_AMOUNT", Configurations.Instance.specialPowerups[0].name), foodAttackAmount);

            if (foodAttackAmount <= 0)
            {
                foodAttackButton.interactable = false;
            }
        }
    }

    /// <summary>
    /// The tags are queried again after the wait, so destroyed enemies are skipped. Enemies spawned
    /// during the lure also get foodAvailable cleared and NotConfused set, even though they were
    /// never set Confused.
    /// </summary>
    IEnumerator FoodAttackStop()
    {
        yield return new WaitForSeconds(3f);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject[] bigZombies = GameObject.FindGameObjectsWithTag("BigZombie");
        GameObject[] dogs = GameObject.FindGameObjectsWithTag("Dog");

        foreach (GameObject enemy in enemies)
        {
            enemy.GetComponent<Enemy>().foodAvailable = false;
            enemy.GetComponent<Enemy>().animator.SetTrigger("NotConfused");
        }

        foreach (GameObject bigZombie in bigZombies)
        {
            bigZombie.GetComponent<BigZombie>().foodAvailable = false;
            bigZombie.GetComponent<BigZombie>().animator.SetTrigger("NotConfused");
        }

        foreach (GameObject dog in dogs)
        {
            dog.GetComponent<Dog>().foodAvailable = false;
            dog.GetComponent<Dog>().animator.SetTrigger("NotConfused");
        }
    }
}
