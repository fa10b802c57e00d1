// The match scene, one builder for the classic, second-menu and challenge scenes.
using UnityEngine;

public static partial class Scenes
{
    static void Match() { }
}
