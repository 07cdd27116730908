using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The front end's game data: text assets in Resources, the avatar, moves and anims as protobuf in
/// the TkdSerializer format, each asset named as the item.
/// </summary>
public class TkdUnityRepository : tkd.Repository
{
    public override string LoadText(string path)
    {
        return Resources.Load<TextAsset>(path).text;
    }

    public override tkd.Anim LoadAnim(string name)
    {
        return (tkd.Anim)Load(name, typeof(tkd.Anim));
    }

    public override tkd.Move LoadMove(string name)
    {
        return (tkd.Move)Load(name, typeof(tkd.Move));
    }

    public override tkd.Avatar LoadAvatarNew(string name, bool isAiAvatar = false)
    {
        return (tkd.Avatar)Load(name, typeof(tkd.Avatar));
    }

    private static object Load(string name, Type type)
    {
        using (MemoryStream stream = new MemoryStream(Resources.Load<TextAsset>(name).bytes))
        {
            return new TkdSerializer().Deserialize(stream, null, type);
        }
    }
}
