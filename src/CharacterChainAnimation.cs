using UnityEngine;

/// <summary>
/// The chain shown on a locked character.
/// </summary>
public class CharacterChainAnimation : MonoBehaviour
{
}
