// Stands in for the parts that the six minigame scene files build alike for their UI managers: the
// how-to-play question, the description page, the panel the tutorial is typed on, the tutorial's next buttons, the
// game over panel and the pause menu. The six scripts name these parts' fields and methods alike, so each helper
// sets the UI manager's fields by their names, as the scene's inspector does; where a script names them otherwise,
// the scene passes its names.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>The question (Question): its "Description" text, which the scripts rewrite, and its Yes/No buttons.</summary>
		static void QuestionPanel(MonoBehaviour ui, GameObject parent)
		{
			// SetField returns what it set, so the same object is built on further.
			GameObject question = SetField(ui, "Question", Obj("Question", parent));
			// The label is named Description because the UI scripts look it up with
			// FindChild("Description") to rewrite the question.
			Label(question, "Description", "Do you want to learn how to play?");
			Wire(Obj("YesBtn", question), ui, "ClickYesQuestionButton");
			Wire(Obj("NoBtn", question), ui, "ClickNoQuestionButton");
		}

		/// <summary>The description page (Description): its text, under the name the scene gives it, and its next button,
		/// "NextBtn" wired to ClickNextButton unless the script names them otherwise.</summary>
		static void DescriptionPanel(MonoBehaviour ui, GameObject parent, string label, string text, string next = "NextBtn", string method = "ClickNextButton")
		{
			GameObject description = SetField(ui, "Description", Obj("Description", parent));
			Label(description, label, text);
			Wire(Obj(next, description), ui, method);
		}

		/// <summary>The panel the tutorial's text is typed on: its animator (HowToPlayAnimationDescription) and the text
		/// (TxtAnimationDescription).</summary>
		static void HowToPlayAnimation(MonoBehaviour ui, GameObject parent)
		{
			GameObject panel = Obj("HowToPlayAnimationDescription", parent);
			SetField(ui, "HowToPlayAnimationDescription", panel.AddComponent<Animator>());
			SetField(ui, "TxtAnimationDescription", Obj("TxtAnimationDescription", panel).AddComponent<Text>());
		}

		/// <summary>Wires the tutorial's next buttons, the fields field1, field2, ... (the placeholders Fill made), each to
		/// method1, method2, ...</summary>
		static void NextButtons(MonoBehaviour ui, string field, string method)
		{
			// Stops at the first number with no field, so a gap in the numbering leaves every
			// later button unwired.
			for (int i = 1; ui.GetType().GetField(field + i) != null; i++) Wire(Field<GameObject>(ui, field + i), ui, method + i);
		}

		/// <summary>The game over panel (GameOverObj) with its texts (GameOverTitle, GameOverDescription, GameOverReward)
		/// and the take reward button.</summary>
		static void GameOverPanel(MonoBehaviour ui, GameObject parent, string name = "GameOverObj")
		{
			// The field is always GameOverObj, whatever the object is named.
			GameObject panel = SetField(ui, "GameOverObj", Obj(name, parent));
			foreach (string text in new[] { "GameOverTitle", "GameOverDescription", "GameOverReward" })
				SetField(ui, text, Obj(text, panel).AddComponent<Text>());
			Wire(Obj("TakeRewardBtn", panel), ui, "ClickTakeReward");
		}

		/// <summary>The pause button, and the pause menu (PauseMenuUI) with the volume sliders (SliderMusic, SliderSound),
		/// whose moves call ChangeSound, and its back button.</summary>
		static void PauseMenu(MonoBehaviour ui, GameObject parent)
		{
			Wire(Obj("PauseBtn", parent), ui, "ClickPauseBtn");
			GameObject menu = Obj("PauseMenuUI", parent);
			foreach (string name in new[] { "SliderMusic", "SliderSound" })
			{
				GameObject slider = Obj(name, menu);
				slider.AddComponent<Image>();
				// Both sliders call ChangeSound when they move.
				SetField(ui, name, SliderTo(slider.AddComponent<Slider>(), ui, "ChangeSound"));
			}
			Wire(Obj("BackPauseBtn", menu), ui, "ClickBackPauseBtn");
			// The UI scripts trigger Show and Hide on this animator.
			SetField(ui, "PauseMenuUI", menu.AddComponent<Animator>());
		}
	}
}
