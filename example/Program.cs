// Starts the game as the Unity player would: boots the first scene, then reads the player's
// commands from standard input until quit, the end of input, or the game quitting itself.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Boot();
        string line;
        while ((line = Console.ReadLine()) != null && Host.Execute(line)) { }
    }
}
