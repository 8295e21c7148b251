// The accountant and entrepreneur minigames, entered from BlockD as an Employee and
// played back to BlockD through the host; then the rules they rest on.
using System;
using System.Collections.Generic;
using Xunit;

namespace DreamLife.Tests
{
	public class AccountantEntrepreneurTests
	{
		/// <summary>An Employee's save in BlockD at 8:00, standing beside a work door; walks onto it and enters.</summary>
		static Play EnterFromBlockD(string door)
		{
			// The accountant's door lies to the right of x 0.3 and the entrepreneur's to the left
			// of x -0.9. At 1.5 units a second, holding D for 0.3 s moves about 0.45 units and
			// holding A for 0.2 s about 0.3.
			bool accountant = door == "AccountantMinigame";
			Play play = Play.Continue(("CurrArea", "BlockD"), ("CurrXPos", accountant ? 0.3f : -0.9f), ("GameCondition", "Employee"),
				("Hour", 8), ("Money", 250), ("ConventionalValue", 10), ("EnterprisingValue", 7), ("PlayerName", "Ana"));
			// Commands are separated by newlines; the final 4.5 s covers the scene change and the
			// description panel.
			string entered = play.Do((accountant ? "key D hold 0.3" : "key A hold 0.2") + "\nwait 1\npress ClickEnter\nwait 4.5");
			Assert.Contains("scene loaded: " + door, entered);
			Assert.Contains("destroyed: BlockD", entered);
			Assert.Contains("Description: Do you want to learn how to play?", entered);
			return play;
		}

		/// <summary>
		/// The condition is checked before each 0.1 s step, so a condition already met costs no
		/// time; after 20 s of game time (by default) the assertion fails.
		/// </summary>
		static void WaitUntil(Play play, Func<bool> done, float seconds = 20f)
		{
			for (float t = 0f; !done(); t += 0.1f)
			{
				Assert.True(t < seconds, "timed out");
				play.Do("wait 0.1");
			}
		}

		/// <summary>
		/// Money is the expected total after paying, not the increase; the achievement given must
		/// have a count of exactly 1.
		/// </summary>
		static void AssertBackInBlockD(Play play, string lastScene, string job, int achievement, int money)
		{
			// a double click is paid once
			string back = play.Do("press ClickTakeReward\npress ClickTakeReward\nwait 6.5");
			Assert.Contains("scene loaded: BlockD", back);
			Assert.Equal(lastScene, play.Get("GameManager.LastScene"));
			Assert.Equal(money, play.Get("GameManager.Money"));
			Assert.Equal(job, play.Get("GameManager.CurrJob"));
			Assert.Equal(1, play.Get("GameManager.UnlockJobArchievement." + achievement));
			Assert.Equal("Ana", play.Get("GameManager.PlayerName"));
			Assert.Equal("Employee", play.Get("GameManager.GameCondition"));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
		}

		// ---------------- accountant ----------------

		/// <summary>Drags the small paper up onto its place; returns whether the bill shown adds up (each total = quantity x price).</summary>
		static bool DragBill(Play play)
		{
			// Each bill's small paper appears some time after the last judgement, so the test
			// polls for it.
			WaitUntil(play, () => UnityEngine.GameObject.Find("SmallPaper") != null);
			string bill = play.Do("drag SmallPaper -3 -1\nwait 0.6");
			Assert.Contains("TxtGrandTotalPrice: ", bill);
			// These are the unit prices of the two lines. A line is right when its total equals
			// quantity times this price; for example, quantity 3 on the first line must show 150.
			int[] price = { 50, 20 };
			bool right = true;
			int sum = 0;
			for (int i = 0; i < 2; i++)
			{
				int qty = int.Parse((string)play.Get("AccountantUIManager.TxtQuantity." + i + ".text"));
				// The total text ends in a currency sign, as in "150 Đc", so only the number
				// before the space is parsed.
				int total = int.Parse(((string)play.Get("AccountantUIManager.TxtTotalPrice." + i + ".text")).Split(' ')[0]);
				right &= total == qty * price[i];
				sum += total;
			}
			// The grand total must match the two shown totals, so a wrong bill can only show in a
			// line total.
			Assert.Equal(sum + " Đc", play.Get("AccountantUIManager.TxtGrandTotalPrice.text"));
			return right;
		}

		/// <summary>
		/// Two right judgements fill the 2 valid slots. The 130 Dc reward raises money from 250 to
		/// 380 and ConventionalValue from 10 to 12.
		/// </summary>
		[Fact]
		public void Job29_AccountantFromBlockD_TwoRightJudgementsWinAndComeBackWithTheReward()
		{
			using Play play = EnterFromBlockD("AccountantMinigame");
			Assert.Contains("ValidUI: 0 / 2", play.Do("press ClickNoQuestionButton\nwait 3.5"));
			// A bill that adds up gets Correct and one that doesn't gets Wrong, so each judgement
			// here is a right one.
			Assert.Contains("ValidUI: 1 / 2", play.Do((DragBill(play) ? "click CorrectBtn" : "click WrongBtn") + "\nwait 1.6"));
			Assert.Contains("ValidUI: 2 / 2", play.Do((DragBill(play) ? "click CorrectBtn" : "click WrongBtn") + "\nwait 1.6"));
			string over = play.Do("wait 3");
			Assert.Contains("GameOverTitle: Nice", over);
			Assert.Contains("GameOverReward: This is your reward: / 130 Dc", over);
			AssertBackInBlockD(play, "AccountantOffice", "Accountant", 0, 380);
			Assert.Equal(12, play.Get("GameManager.ConventionalValue"));
		}

		/// <summary>
		/// The first two bills must differ, one adding up and one not. Judging both wrongly fills
		/// the 2 invalid slots and ends the game with 65 Dc, half of the 130 a win pays.
		/// </summary>
		[Fact]
		public void AccountantJudgesRightAndWrongBillsAndTwoInvalidLose()
		{
			using Play play = EnterFromBlockD("AccountantMinigame");
			play.Do("press ClickNoQuestionButton\nwait 3.5");
			// a wrong judgement of each bill: Correct on a bill that does not add up, Wrong on one that does
			bool first = DragBill(play);
			string one = play.Do((first ? "click WrongBtn" : "click CorrectBtn") + "\nwait 1.6");
			Assert.Contains("Paper ~ invalid", one);
			Assert.Contains("InvalidUI: 1 / 2", one);
			bool second = DragBill(play);
			Assert.NotEqual(first, second);
			// The extra 3 s wait reaches the game-over panel.
			string two = play.Do((second ? "click WrongBtn" : "click CorrectBtn") + "\nwait 1.6\nwait 3");
			Assert.Contains("InvalidUI: 2 / 2", two);
			Assert.Equal(0, play.Get("AccountMinigameManager.Valid"));
			Assert.Contains("GameOverTitle: Not good enough", two);
			Assert.Contains("GameOverReward: This is your reward: / 65 Dc", two);
		}

		// ---------------- entrepreneur ----------------

		/// <summary>Waits for the next customer's offer; returns what he said.</summary>
		static string NextOffer(Play play)
		{
			// Also stops when the game leaves InGameMode, so a day that ends mid-wait returns
			// instead of timing out.
			WaitUntil(play, () => (bool)play.Get("EntrepreneurUIManager.IsBtnEnable") || (string)play.Get("EntrepreneurMinigameManager.Status") != "InGameMode");
			return (string)play.Get("EntrepreneurUIManager.CustomerQuestion.text");
		}

		/// <summary>
		/// Five books sold at the asked prices end the day with time left. The sum earned is paid
		/// on top of the 250, EnterprisingValue goes from 7 to 9, and job achievement 2 is counted.
		/// </summary>
		[Fact]
		public void Job30_EntrepreneurFromBlockD_SellingEveryBookEndsTheDayAndBringsTheEarnings()
		{
			using Play play = EnterFromBlockD("EntrepreneurMinigame");
			play.Do("press ClickNoQuestionButton\nwait 3.5");
			int earned = 0;
			for (int book = 5; book > 0; book--)
			{
				string offer = NextOffer(play);
				int price = (int)play.Get("EntrepreneurMinigameManager.Price");
				Assert.EndsWith(" " + price + " Dc", offer);
				Assert.Equal("+" + price + "Dc", play.Get("EntrepreneurUIManager.SellBtnTxt.text"));
				string sold = play.Do("press ClickSell\nwait 1");
				earned += price;
				Assert.Contains("InputEarnText: +" + price + " Dc", sold);
				Assert.Contains("StuffUI: " + (book - 1) + " books", sold);
				// EarnUI is checked only while books remain, that is, for the first four sales.
				if (book > 1) Assert.Contains("EarnUI: " + earned + " Dc", sold);
			}
			string over = play.Do("wait 3");
			Assert.Equal(5, play.Get("EntrepreneurMinigameManager.Customer"));
			Assert.Contains("GameOverTitle: Good work", over);
			Assert.Contains("GameOverReward: This is your reward: / " + earned + " Dc", over);
			Assert.True((int)play.Get("EntrepreneurMinigameManager.Timer") > 0);
			AssertBackInBlockD(play, "BookStore", "Entrepreneur", 2, 250 + earned);
			Assert.Equal(9, play.Get("GameManager.EnterprisingValue"));
		}

		[Fact]
		public void EachCustomerTypeOffersAndTakesARaiseInItsRangeOrLeaves()
		{
			using Play play = EnterFromBlockD("EntrepreneurMinigame");
			play.Do("press ClickNoQuestionButton\nwait 3.5");
			// For each customer kind: the range of the asked price, the range of the raised price
			// and the opening words. For example, a Critis customer asking 18 Dc must show a raise
			// button between +60Dc and +80Dc.
			var ranges = new Dictionary<string, (int lo, int hi, int raiseLo, int raiseHi, string words)>
			{
				["Normal"] = (35, 40, 50, 60, "Hei, I want to buy this books for "),
				["Negotiable"] = (35, 40, 45, 50, "I really want this book. Can I have it for "),
				["Critis"] = (10, 25, 60, 80, "Could you please give this book for "),
			};
			var seen = new HashSet<string>();
			bool accepted = false, declined = false;
			// Runs until all three kinds have been seen and a raise has been both taken and
			// refused. Each wait inside fails after 20 s, and the status check fails if the day
			// ends first.
			while (seen.Count < 3 || !accepted || !declined)
			{
				string offer = NextOffer(play);
				Assert.Equal("InGameMode", play.Get("EntrepreneurMinigameManager.Status"));
				string kind = (string)play.Get("EntrepreneurMinigameManager.KindCustomer");
				int price = (int)play.Get("EntrepreneurMinigameManager.Price"), raise = (int)play.Get("EntrepreneurMinigameManager.Raise");
				var r = ranges[kind];
				Assert.Equal(r.words + price + " Dc", offer);
				Assert.InRange(price, r.lo, r.hi);
				Assert.InRange(raise, r.raiseLo, r.raiseHi);
				Assert.Equal("+" + raise + "Dc", play.Get("EntrepreneurUIManager.RaiseBtnTxt.text"));
				seen.Add(kind);

				int books = (int)play.Get("EntrepreneurMinigameManager.Stuff"), reward = (int)play.Get("EntrepreneurMinigameManager.Reward");
				int customers = (int)play.Get("EntrepreneurMinigameManager.Customer");
				play.Do("press ClickRaise\nwait 1");
				// A taken raise shows as the stock falling by one; the reward then grows by
				// exactly the raise, otherwise both stay the same.
				bool took = (int)play.Get("EntrepreneurMinigameManager.Stuff") == books - 1;
				Assert.Equal(reward + (took ? raise : 0), play.Get("EntrepreneurMinigameManager.Reward"));
				if (!took) Assert.Equal(books, play.Get("EntrepreneurMinigameManager.Stuff"));
				accepted |= took;
				declined |= !took;
				// Waits for the next customer, so the next pass reads a fresh offer.
				WaitUntil(play, () => (int)play.Get("EntrepreneurMinigameManager.Customer") == customers + 1);
			}
		}
	}
}
