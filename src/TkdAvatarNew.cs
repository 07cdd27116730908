using UnityEngine;

/// <summary>
/// A fighter's 3D model in the menus. Every avatar id has the AvatarMale01 skeleton (the id picks
/// the skin, which is art): loading builds a child object for each of its bones, for TkdAnimUtils
/// to pose.
/// </summary>
public class TkdAvatarNew : MonoBehaviour
{
    private const string Skeleton = "AvatarMale01";

    /// <summary>
    /// Null while no avatar is loaded.
    /// </summary>
    public Transform[] bones { get; private set; }

    public void LoadAvatar(int id)
    {
        UnloadAvatar(id);
        string[] names = new TkdUnityRepository().LoadAvatarNew(Skeleton).bones ?? new string[0];
        bones = new Transform[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            bones[i] = new GameObject(names[i]).transform;
            bones[i].parent = transform;
        }
    }

    public void UnloadAvatar(int id)
    {
        if (bones != null)
        {
            foreach (Transform bone in bones)
            {
                Destroy(bone.gameObject);
            }
        }
        bones = null;
    }
}
