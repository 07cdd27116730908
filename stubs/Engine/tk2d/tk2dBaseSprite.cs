// Stands in for 2D Toolkit's tk2dBaseSprite, tk2dSprite and tk2dSlicedSprite: sprites from a
// sprite collection. Nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public void SetSprite(string spriteName)
    {
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
}
