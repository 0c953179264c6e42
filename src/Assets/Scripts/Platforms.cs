using UnityEngine;

//Fichier à diviser pour mieux réutiliser notamment avec un sol et un mur

public class Platforms : MonoBehaviour
{
    private float last_Collision;
    private float time_Check_Jump = 0.05f;

    void Start()
    {
        ResetLastCollisionTime();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //Pour éviter d'avoir du flottement sur la plateforme, il a besoin de connaître le temps depuis sa dernière collision pour ajouter une valeur au changement d'état (ca pose des problèmes de collisions quand il y a du flottement)
    void OnTriggerStay2D(Collider2D collision)
    {
        // Inside a physics callback deltaTime is the fixed step; with 0.02 s, Landed is resent
        // every third step (0.06 > 0.05).
        last_Collision += Time.deltaTime;
        if(last_Collision > time_Check_Jump)
        {
            if(collision.gameObject.tag == "Player_Feet")
            {
                collision.gameObject.GetComponentInParent<Deplacement_Perso>().Landed();
            }
            // Reset for any staying collider, so every collider on this platform shares one timer.
            last_Collision = 0;

        }
    }
    //Vérification collisions avec le sol et les murs
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player_Feet")
        {
            collision.gameObject.GetComponentInParent<Deplacement_Perso>().Landed();
        }
        if(collision.gameObject.tag == "Player_R")
        {
            collision.gameObject.GetComponentInParent<Deplacement_Perso>().Hit_Wall_Right();
        }else if(collision.gameObject.tag == "Player_L")
        {
            collision.gameObject.GetComponentInParent<Deplacement_Perso>().Hit_Wall_Left();
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player_Feet")
        {
            ResetLastCollisionTime();
            // A platform is single-use: it hides once the feet leave it, until Death re-enables
            // it.
            gameObject.SetActive(false);
        }
        if (collision.gameObject.tag == "Player_R")
        {
            collision.gameObject.GetComponentInParent<Deplacement_Perso>().Quit_Wall_Right();
        }
        else if (collision.gameObject.tag == "Player_L")
        {
            collision.gameObject.GetComponentInParent<Deplacement_Perso>().Quit_Wall_Left();
        }
    }

    private void ResetLastCollisionTime()
    {
        // Starts just past the threshold so the first stay after enabling sends Landed at once.
        last_Collision = time_Check_Jump + 0.01f;

    }
}
