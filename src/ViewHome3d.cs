/*
 * Hosts the 3D home avatar: validation attaches an AvatarController to the AvatarMesh object, and
 * SetupAvatar configures it and starts its character-select clip.
 */
using UnityEngine;
using Hello.Validation;
using tk2dRuntime.TileMap;

public class ViewHome3d : View
{
	public AvatarController avatar
	{
		get;
		private set;
	}

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		TkdAvatarNew tkdAvatar;
		tkdAvatar = GetElement<TkdAvatarNew>("*/AvatarMesh");
		if (tkdAvatar != null)
		{
			avatar = tkdAvatar.gameObject.GetOrAddComponent<AvatarController>();
		}
	}

	public void SetupAvatar(int avatarID)
	{
		if (avatar != null)
		{
			avatar.Setup(avatarID);

			// speed up idle animation a bit 
			avatar.FramesPerSecond = 45f;

			// Starts the clip at time zero; nothing happens if no AvatarMesh was found.
			avatar.Play("AvatarMale01@CharacterSelect01", 0f);
			
		}
	}
}
