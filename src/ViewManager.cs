using UnityEngine;

/// <summary>
/// Shows and hides the screens. A view is found by its exact type among the views on every object
/// in the world, shown or hidden; the world holds one view of each type.
/// </summary>
public class ViewManager : MonoBehaviour
{
    /// <summary>
    /// Shows the view of type T (OnViewEnabled) unless it is shown, and returns it; null when the
    /// world holds none.
    /// </summary>
    public T AddToActiveViews<T>() where T : View
    {
        T view = FindView<T>();
        if (view != null && !view.isShown)
        {
            view.Show();
        }
        return view;
    }

    /// <summary>
    /// Hides the view of type T (OnViewDisabled) if it is shown.
    /// </summary>
    public void RemoveFromActiveViews<T>() where T : View
    {
        T view = FindView<T>();
        if (view != null && view.isShown)
        {
            view.Hide();
        }
    }

    private static T FindView<T>() where T : View
    {
        foreach (T view in Resources.FindObjectsOfTypeAll<T>())
        {
            if (view.GetType() == typeof(T))
            {
                return view;
            }
        }
        Debug.LogWarning("No view " + typeof(T).Name);
        return null;
    }
}
