using UnityEngine;

/// <summary>
/// One fighter's part of the fight overlay, with the stamina bar whose x scale is the share of
/// stamina left.
/// </summary>
public class PlayerHud : ValidatableGUIElement
{
    public tk2dSlicedSprite spriteStaminaBarCurrentAmount { get; private set; }

    protected override void OnValidateComponent(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        spriteStaminaBarCurrentAmount = GetElement<tk2dSlicedSprite>("*/StaminaBarCurrentAmount");
    }

    /// <summary>
    /// Full stamina and the animations at rest.
    /// </summary>
    public void StartNewGame()
    {
        ResetAnimations();
        spriteStaminaBarCurrentAmount.transform.localScale = Vector3.one;
    }

    public void ResetAnimations()
    {
        foreach (tk2dSpriteAnimator animator in GetComponentsInChildren<tk2dSpriteAnimator>(true))
        {
            animator.StopAndResetFrame();
        }
    }
}
