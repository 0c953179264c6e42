using UnityEngine;

//Fichier de scripts bien trop long malheureusement, mais il permet de gérer quasiment l'ensemble des actions du perso avec son environnement

public class Deplacement_Perso : MonoBehaviour
{
    //Déplacements horizontaux
    public float mult_Acc_Dep_Hori = 1400f;
    public float max_Acc_Dep_Hori = 380f;
    public float acc_Dep_Hori;
    public float decrease_Mult_Acc_Dep_Hori = 3;

    //Saut
    public float jump_Acc = 1200f;
    public float jump_Acc_Init = 200f;
    public float acc_Ver;
    private bool jump_Hold = false;
    public float extra_Jump_Time = 0.3f;
    private float time_Jump_Holded = 0;
    private bool is_Landed = true;


    //Positions au niveau des murs proches
    private bool wall_Right = false;
    private bool wall_Left = false;
    /// <summary>
    /// About 1/60 when frames keep pace with the display, e.g. 1/144 s × 144 / 60 ≈ 0.0167.
    /// </summary>
    private float ajust_Time_Fps;


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //Calcule ajustement pour le temps entre images avec le taux de rafraîchissement affiché par l'écran
        ajust_Time_Fps = Time.deltaTime * Screen.currentResolution.refreshRate / 60f;
        HorizontalMovement();
        Jump();
        
    }

    //Gère l'ensemble des calculs pour le déplacement horizontal, notamment l'accélaration / la décélaration / la verification des collisions avec les murs
    void HorizontalMovement()
    {
        float axis = Input.GetAxis("Horizontal");

        bool is_Moving = ((axis >0.1f || axis < -0.1f) ? true : false);

        if(is_Moving)
        {
            // With the axis at 1 this adds 1400 × 0.0167 ≈ 23 per frame, so the 380 cap is reached
            // in about 17 frames.
            acc_Dep_Hori += axis * mult_Acc_Dep_Hori * ajust_Time_Fps;
            if (acc_Dep_Hori > max_Acc_Dep_Hori)
            {
                acc_Dep_Hori = max_Acc_Dep_Hori;
            }
            else if (acc_Dep_Hori < -max_Acc_Dep_Hori)
            {
                acc_Dep_Hori = -max_Acc_Dep_Hori;
            }
        }

        // Taken before braking and never refreshed, so the check below still holds on the frame
        // that zeroes the value.
        bool is_Accelerating = ((acc_Dep_Hori > 0.1 || acc_Dep_Hori < -0.1) ? true : false);

        if(is_Accelerating)
        {
            //Si l'accélaration est positive et la touche appuye est négative alors faire une décélaration
            if(acc_Dep_Hori > 0.1 && axis < 0.01)
            {
                // Braking is three times the push: about 70 per frame, so 380 drops to 0 in
                // roughly 6 frames. A released axis (0) also lands here.
                acc_Dep_Hori -= mult_Acc_Dep_Hori * ajust_Time_Fps * decrease_Mult_Acc_Dep_Hori;
                if(acc_Dep_Hori <= 0.1)
                {
                    acc_Dep_Hori = 0f;
                }
            }
            //Idem dans le sens inverse
            else if(acc_Dep_Hori < -0.1 && axis > -0.01)
            {
                acc_Dep_Hori += mult_Acc_Dep_Hori * ajust_Time_Fps * decrease_Mult_Acc_Dep_Hori;
                if(acc_Dep_Hori >= -0.1)
                {
                    acc_Dep_Hori = 0f;
                }
            }
            //Si la touche n'est pas appuyée mais qu'il y a une accélération, il arrête la personne
            else if (!is_Moving)
            {
                // Only reached when the axis leans under 0.1 the same way as the motion, as a
                // released axis is caught by the braking branches.
                acc_Dep_Hori = 0f;
            }

            //Vérifie les collisions avec les murs pour que la personne n'appui pas dessus
            if(acc_Dep_Hori > 0.01f && wall_Right)
            {
                acc_Dep_Hori = 0f;
            }
            else if(acc_Dep_Hori < -0.01f && wall_Left)
            {
                acc_Dep_Hori = 0f;
            }
            if (is_Accelerating)
            {
                //Vitesse par seconde, la même quelle que soit la durée de l'image
                GetComponent<Rigidbody2D>().velocity = new Vector2(acc_Dep_Hori / 60f, GetComponent<Rigidbody2D>().velocity.y);
            }

        }
    }


    //Bien plus compliqué que le déplacement horizontal car il est calculé sur la durée d'appui et les collisions diffèrent
    void Jump()
    {
        //Vérifie à chaque fois l'accélaration verticale pour pouvoir savoir si la personne est en l'air ou non
        acc_Ver = GetComponent<Rigidbody2D>().velocity.y;

        //Sauter
        if (Input.GetAxis("Jump") > 0.1 && is_Landed && GetComponent<Rigidbody2D>().velocity.y > -2f)
        {
            // Cleared at once so this branch runs a single time per landing.
            is_Landed = false;
            jump_Hold = true;
            //Remet l'acceléation à 0 dans le cas où le personnage est en chute libre
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0.1f);
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jump_Acc_Init));
        }
        //Si le bouton est appuyé et que la personne a sauté il va continuer de lui ajouter une force vers le haut
        else if(Input.GetAxis("Jump") > 0.1 && jump_Hold)
        {
            //Ajout de force d'un saut selon le temps écoulé (saut différent selon la durée d'appui)
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, jump_Acc * Time.deltaTime));
            time_Jump_Holded += Time.deltaTime;
            if (time_Jump_Holded >= extra_Jump_Time)
            {
                jump_Hold = false;
                time_Jump_Holded = 0;

            }
        }
        else
        {
            //Arrête d'appuyer sur le bouton de saut avant la fin du temps du "jump_Hold", ainsi le personnage commence à la descente du saut
            if (Input.GetAxis("Jump") < 0.1 && jump_Hold)
            {
                jump_Hold = false;
            }//Quand la personne arrive à la fin de la montée du saut, il la remet plus rapidement pour optimiser les sauts
            else if(!jump_Hold && GetComponent<Rigidbody2D>().velocity.y < 1f && GetComponent<Rigidbody2D>().velocity.y > 0f)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -1);
            }

        }
    }


    //Signale que le personnage est au sol
    public void Landed()
    {
        is_Landed = true;
    }

    //Signale que le personnage n'est plus au sol
    void It_Jump()
    {
        is_Landed = false;
    }

    /// <summary>
    /// Wall flags are set and cleared by Platforms from the Player_R and Player_L triggers.
    /// </summary>
    public void Hit_Wall_Right()
    {
        wall_Right = true;
    }

    public void Hit_Wall_Left()
    {
        wall_Left = true;
    }

    public void Quit_Wall_Right()
    {
        wall_Right = false;
    }

    public void Quit_Wall_Left()
    {
        wall_Left = false;
    }
    
}
