using System;
using UnityEngine;

/// <summary>
/// Builds a screen's object tree as its scene would load it: an object for each part of each path
/// ("A/B" is B under A), the component paired with the path on its last object and the view on the
/// root; then the tree wakes, so the view finds its parts and waits hidden for the ViewManager.
/// </summary>
public static class ViewTree
{
    public static T Build<T>(params (string path, Type component)[] parts) where T : View
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        foreach ((string path, Type component) in parts)
        {
            Transform current = root.transform;
            foreach (string name in path.Split('/'))
            {
                Transform child = current.Find(name);
                if (child == null)
                {
                    child = new GameObject(name).transform;
                    child.parent = current;
                }
                current = child;
            }
            if (component != null)
            {
                current.gameObject.AddComponent(component);
            }
        }
        T view = root.AddComponent<T>();
        root.SetActive(true);
        return view;
    }

    /// <summary>
    /// A press and a release on the view's button of that name.
    /// </summary>
    public static void Click(View view, string button)
    {
        Button b = view.GetElement<Button>("*/" + button);
        b.Press();
        b.Release();
    }
}
