using UnityEngine;

// The radar bought in the shop. GameGUI only switches it on and off through enabled.
public class RadarSystem : MonoBehaviour
{
}
