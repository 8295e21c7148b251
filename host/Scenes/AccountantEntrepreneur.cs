// Stands in for the AccountantMinigame and EntrepreneurMinigame scene files (BlockD's work places).
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Both builders follow one order: root, camera, EventSystem, audio, the UI's parts, Fill,
		/// the next buttons, and last the manager with its references set.
		/// </summary>
		[Scene("AccountantMinigame")]
		static void AccountantMinigame()
		{
			GameObject root = Obj("AccountantMinigame", null, "AccountantMinigameManager");
			MainCamera(root);
			// Host.Press refuses every press while no object named EventSystem is found.
			Obj("EventSystem", root);
			root.AddComponent<TemplateGameManager>();

			// Add, unlike AddComponent, fills the audio manager's empty public fields with
			// placeholders, which is what makes MusicSrc non-null for the Play call below.
			AccountantAudioManager audio = Add<AccountantAudioManager>(Obj("AccountantAudio", root));
			audio.MusicSrc.Play();

			// Added without Fill, so the helpers below can set its fields by name; the Fill call
			// further down only fills what they left empty.
			AccountantUIManager ui = Obj("AccountantUI", root).AddComponent<AccountantUIManager>();
			// the how-to-play question and its pages
			QuestionPanel(ui, ui.gameObject);
			DescriptionPanel(ui, ui.gameObject, "TxtHowToPlay", "Check the bills of the office: drag a paper from the files and judge whether its totals are right.");
			HowToPlayAnimation(ui, ui.gameObject);
			// the office: the files with the small paper, the place it is dragged to, the bill and the two buttons
			GameObject files = Obj("Files", root, null, -4f, -2f);
			// The paper the player drags out of Files: turned 90 degrees and scaled to 0.55, with
			// a collider to be grabbed and its animator off.
			GameObject smallPaper = Obj("SmallPaper", files);
			smallPaper.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
			smallPaper.transform.localScale = new Vector3(0.55f, 0.55f, 1f);
			smallPaper.AddComponent<BoxCollider2D>();
			smallPaper.AddComponent<Animator>().enabled = false;
			ui.SmallPaper = smallPaper.AddComponent<SmallPaperScript>();
			// The trigger sits at (1.2, 1.2) inside Files, which stands at (-4, -2) under the root
			// at the origin, so at (-2.8, -0.8).
			Obj("CheckCollideSmallPaper", files, null, 1.2f, 1.2f).AddComponent<BoxCollider2D>().isTrigger = true;

			GameObject paper = Obj("Paper", root, null, 0f, -0.53f);
			ui.Paper = paper.AddComponent<Animator>();
			// Two bill rows at y 1 and 0, quantity on the left at x -1 and total on the right at x
			// 1; the grand total sits below them at (1, -1).
			for (int i = 0; i < 2; i++)
			{
				ui.TxtQuantity[i] = Obj("TxtQuantity" + i, paper, null, -1f, 1f - i).AddComponent<TextMesh>();
				ui.TxtTotalPrice[i] = Obj("TxtTotalPrice" + i, paper, null, 1f, 1f - i).AddComponent<TextMesh>();
			}
			ui.TxtGrandTotalPrice = Obj("TxtGrandTotalPrice", paper, null, 1f, -1f).AddComponent<TextMesh>();

			// Both judging buttons are sprites with colliders, so "click CorrectBtn" reaches them
			// by position, not through a wired Button.
			GameObject correct = Obj("CorrectBtn", root, null, 3f, -3f, -1f);
			correct.AddComponent<SpriteRenderer>();
			correct.AddComponent<BoxCollider2D>();
			ui.CorrectBtn = correct.AddComponent<CorrectBtnScript>();
			ui.CorrectBtn.tempCol = new Color(0.5f, 0.5f, 0.5f);
			GameObject wrong = Obj("WrongBtn", root, null, 5f, -3f, -1f);
			wrong.AddComponent<SpriteRenderer>();
			wrong.AddComponent<BoxCollider2D>();
			ui.WrongBtn = wrong.AddComponent<WrongBtnScript>();
			ui.WrongBtn.tempCol = new Color(0.5f, 0.5f, 0.5f);

			// the game over panel (named "GameOver" here), the pause menu, and the tutorial's next buttons
			GameOverPanel(ui, ui.gameObject, "GameOver");
			PauseMenu(ui, ui.gameObject);
			// Must follow the helpers so it only fills what they left empty, and precede
			// NextButtons, which wires the NextBtn1, NextBtn2 placeholders Fill makes.
			Fill(ui, new string[0]);
			NextButtons(ui, "NextBtn", "ClickNextBtn");

			// Added last, once the UI and audio managers exist, and its two references are set
			// right after.
			AccountMinigameManager manager = root.AddComponent<AccountMinigameManager>();
			manager.UiManager = ui;
			manager.AudioManager = audio;
		}

		[Scene("EntrepreneurMinigame")]
		static void EntrepreneurMinigame()
		{
			// The root's tag, like the Accountant's, carries the manager's name.
			GameObject root = Obj("EntrepreneurMinigame", null, "EntrepreneurMinigameManager");
			MainCamera(root);
			Obj("EventSystem", root);
			root.AddComponent<TemplateGameManager>();

			EntrepreneurAudioManager audio = Add<EntrepreneurAudioManager>(Obj("EntrepreneurAudio", root));
			audio.MusicSrc.Play();

			EntrepreneurUIManager ui = Obj("EntrepreneurUI", root).AddComponent<EntrepreneurUIManager>();
			// the how-to-play question and its pages
			QuestionPanel(ui, ui.gameObject);
			DescriptionPanel(ui, ui.gameObject, "TxtHowToPlay", "Keep the bookstore: sell your books to the customers for the best price.");
			HowToPlayAnimation(ui, ui.gameObject);
			// the shop: the customer, what he says, the three choices and the earned-money pop-up
			ui.Customer = Obj("Customer", root, null, 0f, 1f);
			ui.Customer.AddComponent<SpriteRenderer>();
			ui.Customer.AddComponent<Animator>();
			ui.CustomerQuestion = Obj("CustomerQuestion", root, null, 0f, 2.5f).AddComponent<Text>();
			ui.FadeOptionsBtn = Obj("OptionsBtn", root, null, 0f, -2f).AddComponent<Animator>();
			// Each choice is a Button under OptionsBtn, so "press ClickSell" needs OptionsBtn
			// shown; the changing text is a child object.
			ui.SellBtnTxt = Obj("SellBtnTxt", Wire(Obj("SellBtn", ui.FadeOptionsBtn.gameObject), ui, "ClickSell").gameObject).AddComponent<Text>();
			ui.RaiseBtnTxt = Obj("RaiseBtnTxt", Wire(Obj("RaiseBtn", ui.FadeOptionsBtn.gameObject), ui, "ClickRaise").gameObject).AddComponent<Text>();
			Label(Wire(Obj("DontSellBtn", ui.FadeOptionsBtn.gameObject), ui, "ClickDontSell").gameObject, "DontSellBtnTxt", "Don't sell");
			// The earned-money pop-up holds its Text and its Animator on one object.
			GameObject earned = Obj("InputEarnText", root, null, -3f, 2f);
			earned.AddComponent<Text>();
			ui.InputEarnText = earned.AddComponent<Animator>();

			// the game over panel (named "GameOver" here), the pause menu, and the tutorial's next buttons
			GameOverPanel(ui, ui.gameObject, "GameOver");
			PauseMenu(ui, ui.gameObject);
			Fill(ui, new string[0]);
			NextButtons(ui, "NextBtn", "ClickNextBtn");

			// As in the Accountant scene, the manager comes last with its UI and audio references.
			EntrepreneurMinigameManager manager = root.AddComponent<EntrepreneurMinigameManager>();
			manager.UiManager = ui;
			manager.AudioManager = audio;
		}
	}
}
