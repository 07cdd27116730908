using UnityEngine;

/// <summary>
/// Poses an avatar from an anim.
/// </summary>
public static class TkdAnimUtils
{
    /// <summary>
    /// Sets each bone of the avatar to its position and rotation in the frame; an avatar not loaded
    /// is left as it is.
    /// </summary>
    public static void Apply(TkdAvatarNew avatar, tkd.Anim anim, int frame)
    {
        if (avatar.bones == null)
        {
            return;
        }
        tkd.AnimBone[] pose = anim.frames[frame].bones ?? new tkd.AnimBone[0];
        for (int i = 0; i < avatar.bones.Length && i < pose.Length; i++)
        {
            tkd.AnimBone bone = pose[i];
            avatar.bones[i].localPosition = new Vector3((float)bone.position.x, (float)bone.position.y, (float)bone.position.z);
            avatar.bones[i].localRotation = new Quaternion((float)bone.rotation.x, (float)bone.rotation.y, (float)bone.rotation.z, (float)bone.rotation.w);
        }
    }
}
