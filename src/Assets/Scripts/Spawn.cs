using UnityEngine;

public class Spawn : MonoBehaviour
{
    //Sert uniquement de checkpoint pour la respawn du personnage
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            // Hands over its own transform, so respawns use this checkpoint until another is
            // touched.
            collision.gameObject.GetComponentInParent<Respawn>().Change_Respawn_Point(transform);
        }
    }
}
