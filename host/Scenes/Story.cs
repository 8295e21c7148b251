// Stands in for the story's parts of the school scene files (Dormitory, Classroom, SchoolHall): the character
// pictures beside the dialogue and the answer buttons of the days and the side stories, each group under the
// animator that StoryScript shows and hides.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		static void StoryParts(StoryScript story)
		{
			GameObject storyObj = story.gameObject;
			story.LeftCharacterImg = Picture(storyObj, "LeftCharacterImg", -1.5f);
			story.RightCharacterImg = Picture(storyObj, "RightCharacterImg", 1.5f);
			// ClickRIASECDay1Btn1 sits under RIASECButtonDay1, ClickMaxScene1Btn1 under MaxButtonScene1, ...
			foreach (MethodInfo m in typeof(StoryScript).GetMethods().Where(m => m.Name.StartsWith("Click") && m.Name.Contains("Btn")))
			{
				string group = m.Name.Substring(5, m.Name.IndexOf("Btn") - 5);
				int at = group.Contains("Day") ? group.IndexOf("Day") : group.IndexOf("Scene");
				string field = group.Substring(0, at) + "Button" + group.Substring(at);
				Animator buttons = Field<Animator>(story, field);
				if (buttons == null)
				{
					buttons = Obj(field, storyObj).AddComponent<Animator>();
					typeof(StoryScript).GetField(field).SetValue(story, buttons);
				}
				Wire(Obj(m.Name.Substring(m.Name.IndexOf("Btn")), buttons.gameObject), story, m.Name).gameObject.AddComponent<Image>();
			}
		}

		static Animator Picture(GameObject parent, string name, float x)
		{
			GameObject go = Obj(name, parent, null, x, -0.5f);
			go.AddComponent<Image>();
			return go.AddComponent<Animator>();
		}
	}
}
