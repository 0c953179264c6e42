/*
 * Acts as a kill zone: a Player-tagged collider entering this trigger re-enables every child
 * platform, then sends the player back to its respawn point.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
    public GameObject platforms_Game_obj;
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
            // Platforms deactivate themselves once the feet leave them, so this restores them all.
            for(int i = 0; i < platforms_Game_obj.transform.childCount; i++)
            {
                platforms_Game_obj.transform.GetChild(i).gameObject.SetActive(true);
            }
            collision.gameObject.GetComponentInParent<Respawn>().Respawn_Char();
        }
    }
}
