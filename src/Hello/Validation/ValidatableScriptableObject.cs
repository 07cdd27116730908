using UnityEngine;

namespace Hello.Validation
{
    /// <summary>
    /// A data asset that can check its own content.
    /// </summary>
    public abstract class ValidatableScriptableObject : ScriptableObject
    {
        public abstract void OnValidateObject(ValidationResultHandler pResultHandler);
    }
}
