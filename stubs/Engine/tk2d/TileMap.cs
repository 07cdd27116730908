// Stands in for 2D Toolkit's namespace tk2dRuntime.TileMap: files import it but use none of its
// types, so it holds one placeholder that makes the namespace exist.
namespace tk2dRuntime.TileMap
{
    internal static class Placeholder
    {
    }
}
