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
            for(int i = platforms_Game_obj.transform.childCount, j = 0; j < i; j++)
            {
                platforms_Game_obj.transform.GetChild(j).gameObject.SetActive(true);
            }
            collision.gameObject.GetComponentInParent<Respawn>().Respawn_Char();
        }
    }
}
