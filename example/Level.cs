/*
 * Builds a fixed scene of GameObjects on the stub engine and plays it one frame per call. Frame
 * sets the input axes, delivers the trigger messages named in its line, sends Update to every
 * active object, moves the player by velocity times deltaTime and returns a text report. The
 * objects list, filled only by Create, is what Find searches and what the Start and Update loops
 * walk, in creation order. Start is sent once, at the end of the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//Fait la part du moteur : construit le niveau, envoie les messages et avance le joueur image par image
public class Level
{
    public GameObject player;
    /// <summary>
    /// Parent whose children are listed, in order, at the end of every frame report.
    /// </summary>
    private GameObject platforms;
    private List<GameObject> objects = new List<GameObject>();
    /// <summary>
    /// Maps the event keyword of a frame line to the trigger method sent; any other keyword makes
    /// the event not delivered.
    /// </summary>
    private Dictionary<string, string> messages = new Dictionary<string, string>
    {
        { "enter", "OnTriggerEnter2D" },
        { "stay", "OnTriggerStay2D" },
        { "exit", "OnTriggerExit2D" },
    };

    public Level()
    {
        player = Create("Player", "Player", null);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Deplacement_Perso>();
        player.AddComponent<Respawn>();
        Create("Feet", "Player_Feet", player);
        Create("Right", "Player_R", player);
        Create("Left", "Player_L", player);
        // Platform1 and Platform2 are children of this object, so the report lists them in that
        // order.
        platforms = Create("Platforms", "Untagged", null);
        Create("Platform1", "Untagged", platforms).AddComponent<Platforms>();
        Create("Platform2", "Untagged", platforms).AddComponent<Platforms>();
        Create("Death", "Untagged", null).AddComponent<Death>().platforms_Game_obj = platforms;
        Create("Spawn1", "Untagged", null).AddComponent<Spawn>();
        Create("Spawn2", "Untagged", null).AddComponent<Spawn>();
        // Only Spawn2 is moved, to (5, 2); every other object keeps the default position (0, 0).
        Find("Spawn2").transform.position = new Vector2(5f, 2f);
        foreach (GameObject obj in objects)
        {
            // Sent after every object exists and Spawn2 has moved, so any Start sees the finished
            // scene.
            obj.SendMessage("Start", null);
        }
    }

    private GameObject Create(string name, string tag, GameObject parent)
    {
        GameObject obj = new GameObject(name) { tag = tag };
        // Every object gets a Collider2D, which Frame passes as the argument of trigger messages.
        obj.AddComponent<Collider2D>();
        if (parent != null)
        {
            obj.transform.SetParent(parent.transform);
        }
        objects.Add(obj);
        return obj;
    }

    //Objet actif de ce nom, sinon null
    private GameObject Find(string name)
    {
        // Inactive objects are skipped, so an event naming a switched-off platform is reported as
        // not delivered.
        return objects.Find(obj => obj.name == name && obj.activeSelf);
    }

    //Une image : "<Horizontal> <Jump> [<enter|stay|exit>:<objet collider>:<objet trigger>]..."
    public string Frame(string line)
    {
        // Empty entries are dropped so repeated spaces don't shift fields; a line with fewer than
        // two numbers, or a number that doesn't parse, throws.
        string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Input.axes["Horizontal"] = float.Parse(parts[0], CultureInfo.InvariantCulture);
        Input.axes["Jump"] = float.Parse(parts[1], CultureInfo.InvariantCulture);
        string not_Delivered = "";
        for (int i = 2; i < parts.Length; i++)
        {
            // "enter:Feet:Platform1" sends OnTriggerEnter2D to Platform1 with the Collider2D of
            // Feet; a part without exactly three fields is not delivered.
            string[] ev = parts[i].Split(':');
            GameObject collider = ev.Length == 3 ? Find(ev[1]) : null;
            GameObject trigger = ev.Length == 3 ? Find(ev[2]) : null;
            if (collider == null || trigger == null || !messages.ContainsKey(ev[0]))
            {
                not_Delivered += " " + parts[i] + " not delivered";
                continue;
            }
            trigger.SendMessage(messages[ev[0]], collider.GetComponent<Collider2D>());
        }
        // Events are delivered before Update in the same frame.
        foreach (GameObject obj in objects)
        {
            if (obj.activeSelf)
            {
                obj.SendMessage("Update", null);
            }
        }
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Vector2 position = player.transform.position;
        // The player is moved after Update, by this frame's velocity: x velocity 6 moves it 6 / 60
        // = 0.1.
        player.transform.position = new Vector2(position.x + velocity.x * Time.deltaTime, position.y + velocity.y * Time.deltaTime);

        string text = "position " + Format(player.transform.position) + " velocity " + Format(velocity);
        for (int i = 0; i < platforms.transform.childCount; i++)
        {
            GameObject platform = platforms.transform.GetChild(i).gameObject;
            text += " " + platform.name + (platform.activeSelf ? " on" : " off");
        }
        return text + not_Delivered;
    }

    private static string Format(Vector2 v)
    {
        // Up to two decimals, trailing zeros dropped: (5, 2) prints as "(5, 2)", 1/3 as "0.33".
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", v.x, v.y);
    }
}
