using UnityEngine;

public class ViewSelectCharacter3d : View
{
	public AvatarController[] avatars
	{
		get;
		private set;
	}

	public Animator avatarsAnimator
	{
		get;
		private set;
	}

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		avatars = new AvatarController[8];
		for (int i = 0; i < avatars.Length; i++)
		{
			TkdAvatarNew element = GetElement<TkdAvatarNew>("*/AvatarMesh" + (i + 1));
			// A missing AvatarMesh object leaves its slot null, so callers must check each entry.
			if (element != null)
			{
				avatars[i] = element.gameObject.GetOrAddComponent<AvatarController>();
			}
		}
		avatarsAnimator = GetElement<Animator>("*/Avatars");
	}
}
