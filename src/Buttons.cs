using UnityEngine;

// The player's on-screen controls. GameGUI only switches them on and off through enabled.
public class Buttons : MonoBehaviour
{
}
