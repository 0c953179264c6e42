/*
 * Each test gets a fresh Level from the field initializer, because xUnit builds a new instance of
 * the class per test. The tests drive that level with frame lines and check the player's velocity,
 * its position or the returned report.
 */
using UnityEngine;
using Xunit;

//Un test par fonction du jeu, joué image par image dans le niveau de l'exemple
public class GameTests
{
    private Level level = new Level();

    private Vector2 Velocity()
    {
        return level.player.GetComponent<Rigidbody2D>().velocity;
    }

    private void Frames(string line, int count)
    {
        for (int i = 0; i < count; i++)
        {
            level.Frame(line);
        }
    }

    [Fact]
    public void Run()
    {
        Frames("1 0", 20);
        // Compared to three decimal places.
        Assert.Equal(380f / 60f, Velocity().x, 3);
        Frames("0 0", 6);
        Assert.Equal(0f, Velocity().x);

        // While Right touches Platform1, right input keeps x velocity at 0; one frame after the
        // exit message it is positive again.
        level.Frame("1 0 enter:Right:Platform1");
        Frames("1 0", 3);
        Assert.Equal(0f, Velocity().x);
        level.Frame("1 0 exit:Right:Platform1");
        Assert.True(Velocity().x > 0f);
    }

    [Fact]
    public void Jump()
    {
        level.Frame("0 1");
        float push = Velocity().y;
        Assert.True(push > 3f);
        //Maintenu : 0,3 s de poussée en plus, puis plus rien
        Frames("0 1", 30);
        float top = Velocity().y;
        // The held jump adds 0.3 × 1200 / 60 = 6 to the first push, checked to one decimal,
        // although the 30 frames last 0.5 s.
        Assert.Equal(push + 0.3f * 1200f / 60f, top, 1);

        level.Frame("0 0");
        // A new press in the air leaves y velocity unchanged; only after Feet enters Platform1
        // does a press give the first push again.
        level.Frame("0 1");
        Assert.Equal(top, Velocity().y);

        level.Frame("0 0 enter:Feet:Platform1");
        level.Frame("0 1");
        Assert.Equal(push, Velocity().y);
    }

    [Fact]
    public void Vanishing_Platforms()
    {
        level.Frame("0 0 enter:Feet:Platform1");
        // The report of the exit frame already shows Platform1 off.
        Assert.EndsWith("Platform1 off Platform2 on", level.Frame("0 0 exit:Feet:Platform1"));

        Frames("0 1", 3);
        float held = Velocity().y;
        level.Frame("0 0");
        // Platform1 is now inactive, so Find skips it, and the next press changes nothing.
        Assert.EndsWith("not delivered", level.Frame("0 0 enter:Feet:Platform1"));
        level.Frame("0 1");
        Assert.Equal(held, Velocity().y);
    }

    [Fact]
    public void Death()
    {
        Frames("1 0", 10);
        Frames("0 0", 6);
        level.Frame("0 1 exit:Feet:Platform2");
        //Ni les pieds seuls ni un autre objet ne font réapparaître le perso
        level.Frame("0 0 enter:Feet:Death enter:Platform1:Death");
        Assert.True(level.player.transform.position.x > 0f);

        // Player entering Death resets position and velocity to zero and shows Platform1 on again.
        Assert.Equal("position (0, 0) velocity (0, 0) Platform1 on Platform2 on", level.Frame("0 0 enter:Player:Death"));
    }

    [Fact]
    public void Checkpoints()
    {
        level.Frame("0 0 enter:Feet:Spawn2");
        // Feet touching Spawn2 leaves the respawn at (0, 0); Player touching it moves the respawn
        // to (5, 2).
        Assert.StartsWith("position (0, 0) velocity (0, 0)", level.Frame("0 0 enter:Player:Death"));

        level.Frame("0 0 enter:Player:Spawn2");
        Assert.StartsWith("position (5, 2) velocity (0, 0)", level.Frame("0 0 enter:Player:Death"));
    }
}
