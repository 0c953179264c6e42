//Point de départ : construit le niveau puis joue une image par ligne de l'entrée standard
Level level = new Level();
string line;
// One output line per input line, until standard input closes.
while ((line = System.Console.ReadLine()) != null)
{
    System.Console.WriteLine(level.Frame(line));
}
