/*
 * Removes its object once it leaves the play area, either below distanceToDestroyAfter or past the
 * side limits, and costs a life outside KidsMode.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class DestroyZombies : MonoBehaviour
{
    public float distanceToDestroyAfter;
    public int heartsCount;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < distanceToDestroyAfter || transform.position.x < -3.75f || transform.position.x > 3.77)
        {
            // The lives > 0 check keeps the count from going below zero.
            if (GameManager._instance.lives > 0 && LevelManager.gameMode != LevelManager.GameModes.KidsMode)
            {
                GameManager._instance.lives -= 1;
                GameManager._instance.livesText.text = GameManager._instance.lives.ToString();
            }
            Destroy(gameObject);
        }
    }
}
