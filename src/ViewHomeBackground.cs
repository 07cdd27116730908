/*
 * Home background view whose validation only forwards to the base component validation.
 */
using UnityEngine;
using Hello.Validation;

public class ViewHomeBackground : View
{
    protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
    {
        base.OnValidateComponent(pResultHandler);
    }	
}
