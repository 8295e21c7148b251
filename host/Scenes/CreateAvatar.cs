// Stands in for the CreateAvatar scene file.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		[Scene("CreateAvatar")]
		static void CreateAvatar()
		{
			GameObject root = Obj("CreateAvatar", null, "CreateAvatarManager");
			CreateAvatarManager avatar = root.AddComponent<CreateAvatarManager>();
			avatar.AudioManager = Add<CreateAvatarAudioManager>(Obj("CreateAvatarAudio", root));
			avatar.AudioManager.MusicSrc.Play();
			// Non-player figures get only the eight named body parts; their tags, BoyChar and
			// GirlChar, are what CreateAvatarManager.ChangeBody and DressCharacter compare.
			avatar.BoyChar = Character(root, "BoyChar", false);
			avatar.GirlChar = Character(root, "GirlChar", false);
			avatar.InputName = Obj("InputName", root).AddComponent<InputField>();
			// Materials gives each material array three placeholder entries, so NextIndex cycles
			// through 0, 1 and 2; the loading fields that are still empty get placeholders too.
			Fill(avatar, Materials);
			Label(root, "TxtCreateAvatar", "Create your avatar");
			MainCamera(root);
			Obj("EventSystem", root);
		}
	}
}
