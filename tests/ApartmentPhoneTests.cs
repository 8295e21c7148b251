// The apartment's skill items, the shop, the phone and the achievements, played through the host from a saved game.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace DreamLife.Tests
{
	public class ApartmentPhoneTests
	{
		/// <summary>
		/// This is the base save for every test. In puts the area and the test's own pairs after
		/// it, and the shop tests expect their own Money (1000, 899) over the 2000 here.
		/// </summary>
		static readonly (string, object)[] Employee = { ("GameCondition", "Employee"), ("Money", 2000) };
		/// <summary>
		/// Values reads the values in this order, and the phone's SliderRiasec index follows it;
		/// for example, index 3 is Social.
		/// </summary>
		static readonly string[] Riasec = { "Realistic", "Investigative", "Artistic", "Social", "Enterprising", "Conventional" };

		static Play In(string area, params (string, object)[] save)
		{
			return Play.Continue(Employee.Append(("CurrArea", area)).Concat(save).ToArray());
		}

		/// <summary>Holds A or D until the player stands at x (1.5 units a second).</summary>
		static string WalkTo(Play play, float x)
		{
			float from = ((Vector3)play.Get("BlockManager.CurrPlayer.transform.position")).x;
			// Closer than 0.05 units counts as already there, and no input is sent.
			if (Math.Abs(x - from) < 0.05f) return string.Empty;
			// The hold time is distance / 1.5 minus 0.02 s, so the walk ends about one fixed step
			// short rather than past the point. For example, from 2 to -2.95 it is 4.95 / 1.5 -
			// 0.02 = 3.28 s of A. The invariant culture keeps a dot as the decimal mark in the
			// command.
			string seconds = (Math.Abs(x - from) / 1.5f - 0.02f).ToString("0.###", CultureInfo.InvariantCulture);
			return play.Do("key " + (x < from ? "A" : "D") + " hold " + seconds);
		}

		static int[] Values(Play play)
		{
			return Riasec.Select(r => (int)play.Get("GameManager." + r + "Value")).ToArray();
		}

		/// <summary>
		/// An achievement's icon is the first child's Image; the tests read white as lit and any
		/// other colour as not yet won.
		/// </summary>
		static Color Icon(Play play, string list, int index)
		{
			return ((GameObject)play.Get("PhoneUIScript." + list + "." + index)).transform.GetChild(0).GetComponent<Image>().color;
		}

		/// <summary>
		/// With only item 0 unlocked, the Dumble stands and the Books and their arrow are absent.
		/// Using it adds 1 to Realistic and counts one work and one use toward achievement 0. After
		/// 3.1 s the bubble is gone and play resumes.
		/// </summary>
		[Fact]
		public void AnUnlockedItemIsUsedAndALockedOneIsHidden()
		{
			using Play play = In("Apartement", ("UnlockItemSkill0", "unlock"), ("CurrXPos", 2f));
			Assert.NotNull(GameObject.Find("Dumble"));
			Assert.Null(GameObject.Find("Books"));
			Assert.Null(GameObject.Find("BooksArrow"));
			WalkTo(play, -2.95f);
			Assert.NotNull(GameObject.Find("EnterButton"));

			Assert.Contains("DumbleSprite: Dumble", play.Do("press ClickEnter"));
			Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Values(play));
			Assert.Equal(1, play.Get("GameManager.WorkTimes"));
			Assert.Equal(1, play.Get("GameManager.UnlockItemSkillArchievement.0"));
			play.Do("wait 3.1");
			Assert.Null(GameObject.Find("BubbleChat"));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
		}

		/// <summary>
		/// WorkTimes starts at 2, so the first TV use makes it 3 and the second is refused with the
		/// tired message. No sprite shows, and the values, work count and achievement count stay as
		/// they were after the first use.
		/// </summary>
		[Fact]
		public void AfterThreeUsesOrWorksADayTheItemGivesTheOverWorkMessage()
		{
			using Play play = In("Apartement", ("UnlockItemSkill6", "unlock"), ("WorkTimes", 2), ("CurrXPos", 1.7f));
			play.Do("press ClickEnter\nwait 3.1");
			Assert.Equal(3, play.Get("GameManager.WorkTimes"));

			string tired = play.Do("press ClickEnter");
			Assert.Contains("OverWorkText: You already tired to do it. Please have some rest and come back tomorrow", tired);
			Assert.DoesNotContain("TVSprite", tired);
			Assert.Equal(new[] { 1, 0, 0, 1, 0, 0 }, Values(play));
			Assert.Equal(3, play.Get("GameManager.WorkTimes"));
			Assert.Equal(1, play.Get("GameManager.UnlockItemSkillArchievement.6"));
		}

		/// <summary>
		/// The items are listed in unlock index order 0 to 7, each with the x where it is used and
		/// its change to the six values in Riasec order. For example, the WhiteBoard adds 1 to
		/// Realistic, Investigative and Social.
		/// </summary>
		[Fact]
		public void EachItemRaisesItsOwnRiasecValues()
		{
			(string item, float x, int[] raise)[] items =
			{
				("Dumble", -2.95f, new[] { 1, 0, 0, 0, 0, 0 }), ("Books", -2.3f, new[] { 0, 0, 1, 1, 1, 0 }),
				("Globe", -1.65f, new[] { 0, 0, 0, 0, 1, 1 }), ("Laptop", -1f, new[] { 0, 1, 0, 0, 0, 1 }),
				("Mirror", 0.4f, new[] { 0, 0, 0, 1, 1, 0 }), ("MusicianItems", 1.05f, new[] { 0, 0, 1, 0, 0, 0 }),
				("TV", 1.7f, new[] { 1, 0, 0, 1, 0, 0 }), ("WhiteBoard", 2.35f, new[] { 1, 1, 0, 1, 0, 0 }),
			};
			using Play play = In("Apartement", Enumerable.Range(0, 8).Select(i => ("UnlockItemSkill" + i, (object)"unlock")).Append(("CurrXPos", -2.95f)).ToArray());
			for (int i = 0; i < items.Length; i++)
			{
				// Items 0 to 2 and items 3 to 5 each use up a day's three uses, so the player
				// first sleeps at the bed (x -0.288), which sets WorkTimes back to 0.
				if (i == 3 || i == 6)
				{
					// three uses a day: sleep to the next one
					WalkTo(play, -0.288f);
					play.Do("press ClickEnter\nwait 2");
					Assert.Equal(0, play.Get("GameManager.WorkTimes"));
				}
				int[] before = Values(play);
				WalkTo(play, items[i].x);
				Assert.Contains(items[i].item + "Sprite: " + items[i].item, play.Do("press ClickEnter\nwait 3.1"));
				// The values after minus the values before give the raise of this item alone.
				Assert.Equal(items[i].raise, Values(play).Zip(before, (after, b) => after - b).ToArray());
				Assert.Equal(1, play.Get("GameManager.UnlockItemSkillArchievement." + i));
			}
		}

		/// <summary>
		/// The shop in BlockC sells the Laptop (item 3) for 900 of the 1000 Dc, marks it sold and
		/// disables its button. After closing, the shop is gone, the Laptop stands in the
		/// apartment, and the still-locked Books do not.
		/// </summary>
		[Fact]
		public void TheShopSellsAnItemThatThenStandsInTheApartment()
		{
			using Play play = In("BlockC", ("Money", 1000), ("CurrXPos", -1.5f));
			WalkTo(play, -0.8f);
			string open = play.Do("press ClickEnter\nwait 3");
			Assert.Contains("TxtShopKeeper: What can I help you?", open);
			Assert.Contains("TxtShopMoney: 1000 Dc", open);
			Assert.Equal("ShopMode", play.Get("GameManager.Status"));

			Assert.Contains("LaptopPrice: Laptop 900 Dc", play.Do("press ClickBuy\nwait 2"));
			string bought = play.Do("press ClickBuyItemSkill 3\nwait 0.1");
			Assert.Contains("MoneyTaken(Clone): -900 Dc", bought);
			Assert.Contains("SoldItemSkill3Mark: Sold", bought);
			Assert.Contains("TxtShopMoney: 100 Dc", bought);
			Assert.Equal(100, play.Get("GameManager.Money"));
			Assert.Equal("unlock", play.Get("GameManager.UnlockItemSkill.3"));
			Assert.False(GameObject.Find("LaptopBtn").GetComponent<Button>().interactable);

			Assert.Contains("TxtShopKeeper: Is there anything you need?", play.Do("press ClickBackBuy\nwait 1.6"));
			Assert.Contains("TxtShopKeeper: Have a good day.", play.Do("press CloseShop\nwait 1"));
			play.Do("wait 2.5");
			Assert.Null(GameObject.Find("ShopObj"));
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));

			// x 0.358 is where the apartment's door is entered in BlockC.
			WalkTo(play, 0.358f);
			Assert.Contains("scene loaded: Apartement", play.Do("press ClickEnter\nwait 3"));
			Assert.NotNull(GameObject.Find("LaptopObj"));
			Assert.Null(GameObject.Find("BooksObj"));
		}

		/// <summary>
		/// 899 Dc is too little for the Dumble (item 0). The Books (item 1), already unlocked in
		/// the save, are shown sold with their button disabled.
		/// </summary>
		[Fact]
		public void WithTooLittleMoneyNothingIsSoldAndASoldItemCannotBeBoughtAgain()
		{
			using Play play = In("BlockC", ("Money", 899), ("UnlockItemSkill1", "unlock"), ("CurrXPos", -0.8f));
			play.Do("press ClickEnter\nwait 3\npress ClickBuy\nwait 2");
			Assert.False(GameObject.Find("BooksBtn").GetComponent<Button>().interactable);
			Assert.NotNull(GameObject.Find("SoldItemSkill1"));

			// A refused buy shows the message, takes no money and unlocks nothing. The message
			// hides again within 2.6 s, and the Dumble button stays usable.
			string refused = play.Do("press ClickBuyItemSkill 0");
			Assert.Contains("NotEnoughMoneyText ~ Show", refused);
			Assert.DoesNotContain("MoneyTaken", refused);
			Assert.Equal(899, play.Get("GameManager.Money"));
			Assert.Equal("lock", play.Get("GameManager.UnlockItemSkill.0"));
			Assert.Null(GameObject.Find("SoldItemSkill0"));
			Assert.Contains("NotEnoughMoneyText ~ Hide", play.Do("wait 2.6"));
			Assert.True(GameObject.Find("DumbleBtn").GetComponent<Button>().interactable);
		}

		/// <summary>
		/// Escape opens the phone, which shows the clock, date, money, greeting and mood, sets
		/// PhoneMode and stops time (timeScale 0). The minutes stay at 30 through every page; once
		/// back in game, 4 s of play move the clock from 2:30 to 2:40 PM.
		/// </summary>
		[Fact]
		public void ThePhoneShowsEachPageWhileTimeStands()
		{
			using Play play = In("Apartement", ("PlayerName", "Rina"), ("CurrJob", "Teacher"), ("Hour", 14), ("Minutes", 30), ("Day", 3), ("Date", 3),
				("WorkTimes", 1), ("RealisticValue", 4), ("SocialValue", 7), ("CurrXPos", 2f));
			string phone = play.Do("key Escape tap\nwait 1");
			Assert.Contains("ClockMenuTxt: 02:30 PM", phone);
			Assert.Contains("DateMenuTxt: Wed, 3 Jan 2015", phone);
			Assert.Contains("MoneyMenuTxt: 2000 Đc", phone);
			Assert.Contains("GreetingTxt: Good Afternoon, Rina", phone);
			Assert.Equal("MoodType1", play.Get("PhoneUIScript.MoodUI.sprite.name"));
			Assert.Equal("PhoneMode", play.Get("GameManager.Status"));
			Assert.Equal(0f, Time.timeScale);

			string personal = play.Do("press ClickPersonalBtn\nwait 1.1");
			Assert.Contains("CurrJobTxt: Current Job: / Teacher", personal);
			Assert.Contains("TxtAchievementProgress: 0 / 14", personal);
			// Social 7 sits on slider 3; the Realistic slider's maximum is 9 with Realistic at 4.
			Assert.Equal(7f, play.Get("PhoneUIScript.SliderRiasec.3.value"));
			Assert.Equal(9f, play.Get("PhoneUIScript.SliderRiasec.0.maxValue"));
			Assert.Equal(4f, play.Get("PhoneUIScript.SliderRiasec.0.value"));
			for (int i = 0; i < 6; i++)
			{
				// Each of the six RIASEC pages replaces the personal page, and its back button
				// brings it back, with time still stopped.
				Assert.Contains("RiasecTitle" + i + ": " + Riasec[i], play.Do("press ClickRiasecBtn " + i + "\nwait 0.6"));
				Assert.Null(GameObject.Find("PersonalContentObj"));
				play.Do("press ClickBackRiasecToMainContentBtn " + i + "\nwait 0.6");
				Assert.NotNull(GameObject.Find("PersonalContentObj"));
				Assert.Equal(0f, Time.timeScale);
			}

			Assert.Contains("SettingTitle: Settings", play.Do("press ClickBackPersonalToMainContent\nwait 1.1\npress ClickSettingBtn\nwait 1.1"));
			Assert.Null(GameObject.Find("MainContentObj"));
			play.Do("press ClickBackSettingToMainContent\nwait 1.1");
			Assert.NotNull(GameObject.Find("MainContentObj"));
			Assert.Equal(30, play.Get("GameManager.Minutes"));

			play.Do("press ClickBackToGameBtn\nwait 1");
			Assert.Equal("InGameMode", play.Get("GameManager.Status"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("TxtClockUI: 02:40 PM", play.Do("wait 4"));
		}

		/// <summary>
		/// Slider maxima are set when the status page opens. The maximum is 9 while Social is 7;
		/// three WhiteBoard uses raise Social to 10, and opening the page again gives a maximum of
		/// 12.
		/// </summary>
		[Fact]
		public void TheStatusPageShowsAValueRaisedPastItsLastMaximum()
		{
			using Play play = In("Apartement", ("UnlockItemSkill7", "unlock"), ("SocialValue", 7), ("CurrXPos", 2.35f));
			const string Status = "press ClickPhone\nwait 1\npress ClickPersonalBtn\nwait 1.1";
			play.Do(Status + "\npress ClickBackPersonalToMainContent\nwait 1.1\npress ClickBackToGameBtn\nwait 1");
			Assert.Equal(9f, play.Get("PhoneUIScript.SliderRiasec.3.maxValue"));
			// Three uses, the day's limit here, each 3.1 s apart.
			play.Do("press ClickEnter\nwait 3.1\npress ClickEnter\nwait 3.1\npress ClickEnter\nwait 3.1");
			Assert.Equal(10, play.Get("GameManager.SocialValue"));
			play.Do(Status);
			Assert.Equal(12f, play.Get("PhoneUIScript.SliderRiasec.3.maxValue"));
			Assert.Equal(10f, play.Get("PhoneUIScript.SliderRiasec.3.value"));
		}

		/// <summary>
		/// Job achievement 4 already has 5, so its reminder (Pianist) shows at load and its icon is
		/// lit. Item 5 has 4 uses; the fifth use pops the MusicianItems reminder, lights its icon
		/// and brings the progress to 2 of 14.
		/// </summary>
		[Fact]
		public void TheFifthUseOrJobPopsItsAchievementUpAndLightsIt()
		{
			using Play play = In("Apartement", ("UnlockItemSkill5", "unlock"), ("UnlockItemSkillArchievement5", 4), ("UnlockJobArchievement4", 5), ("CurrXPos", 1.05f));
			Assert.Contains("ReminderText: Pianist", play.Output);
			Assert.Equal(Color.white, Icon(play, "JobArchievement", 4));
			Assert.NotEqual(Color.white, Icon(play, "ItemSkillArchievement", 5));

			string fifth = play.Do("press ClickEnter");
			Assert.Contains("AchievementReminder ~ Show", fifth);
			Assert.Contains("ReminderText: MusicianItems", fifth);
			Assert.Equal(5, play.Get("GameManager.UnlockItemSkillArchievement.5"));
			Assert.Equal(Color.white, Icon(play, "ItemSkillArchievement", 5));
			Assert.Contains("TxtAchievementProgress: 2 / 14", play.Do("wait 3.1\npress ClickPhone\nwait 1\npress ClickPersonalBtn\nwait 1.1"));
		}

		/// <summary>
		/// Counts of 5, 9, 5 and 4 give 3 won: 9 still counts once, and 4 is short of 5.
		/// </summary>
		[Fact]
		public void TheCountHoldsEachWonAchievementOnce()
		{
			using Play play = In("Apartement", ("UnlockJobArchievement0", 5), ("UnlockJobArchievement1", 9), ("UnlockItemSkillArchievement2", 5),
				("UnlockItemSkillArchievement3", 4), ("CurrXPos", 2f));
			Assert.Contains("TxtAchievementProgress: 3 / 14", play.Do("press ClickPhone\nwait 1\npress ClickPersonalBtn\nwait 1.1"));
			Assert.Equal(Color.white, Icon(play, "JobArchievement", 1));
			Assert.Equal(Color.white, Icon(play, "ItemSkillArchievement", 2));
			Assert.NotEqual(Color.white, Icon(play, "ItemSkillArchievement", 3));
		}

		/// <summary>
		/// Dragging moves the list by the finger's vertical movement since the touch began, kept
		/// between local y 0 and 2.8. A move of +1 gives 1, +0.5 gives 0.5, +5 stops at 2.8 and -5
		/// stops at 0.
		/// </summary>
		[Fact]
		public void TheAchievementListFollowsTheFingerBetweenItsBounds()
		{
			using Play play = In("Apartement", ("CurrXPos", 2f));
			play.Do("press ClickPhone\nwait 1\npress ClickPersonalBtn\nwait 1.1");
			Transform list = GameObject.Find("AchievementList").transform;
			float y = list.position.y;
			play.Do("touch AchievementList down\ntouch AchievementList stay");
			// Touching down and holding still leaves the list at its start, local y 0.
			Assert.Equal(0f, list.localPosition.y, 3);
			play.Do("touch AchievementList to 0 " + (y + 1f).ToString(CultureInfo.InvariantCulture));
			Assert.Equal(1f, list.localPosition.y, 3);
			play.Do("touch AchievementList to 0 " + (y + 0.5f).ToString(CultureInfo.InvariantCulture));
			Assert.Equal(0.5f, list.localPosition.y, 3);
			play.Do("touch AchievementList to 0 " + (y + 5f).ToString(CultureInfo.InvariantCulture) + "\ntouch AchievementList up");
			Assert.Equal(2.8f, list.localPosition.y, 3);
			play.Do("touch AchievementList to 0 " + (y - 5f).ToString(CultureInfo.InvariantCulture) + "\ntouch AchievementList up");
			Assert.Equal(0f, list.localPosition.y, 3);
		}
	}
}
