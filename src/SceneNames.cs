/*
 * Holds scene names as string constants, so code can name scenes by field.
 */
using UnityEngine;

public class SceneNames : MonoBehaviour
{
    public const string MENU = "Menu";
    public const string LEVELSELECTION = "levelselection";
    public const string GAMEPLAY = "InGame";
    public const string MAINSCENE = "Game";
}
