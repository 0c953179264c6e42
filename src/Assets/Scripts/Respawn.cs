using UnityEngine;

public class Respawn : MonoBehaviour
{
    private Transform respawn_Point;
    void Start()
    {
        //Point de départ fixe : la transform du perso le suivrait
        respawn_Point = new GameObject("Respawn_Point").transform;
        respawn_Point.position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Respawn_Char()
    {
        transform.position = respawn_Point.position;
        // Clears the fall speed so it isn't carried through the teleport.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);

    }

    public void Change_Respawn_Point(Transform point)
    {
        // Stores a reference, so moving the checkpoint moves the point.
        respawn_Point = point;
    }
}
