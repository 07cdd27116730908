// Stands in for 2D Toolkit's tk2dTextMesh: a text label. Nothing is drawn; it holds its text, its
// colour and the most characters it would show.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; } = string.Empty;

    public int maxChars { get; set; } = 16;

    public Color color { get; set; }
}
