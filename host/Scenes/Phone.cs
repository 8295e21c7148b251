// Stands in for the phone (PhoneUIScript) that every world scene's UI holds: the lock screen with the clock, date
// and mood; the menu's main page (clock, date, money, greeting), the personal page (current job, RIASEC sliders
// and lines, the six RIASEC buttons, the achievement list that scrolls by touch), the six RIASEC pages and the
// settings page; the achievement pop-up.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		static readonly string[] Riasec = { "Realistic", "Investigative", "Artistic", "Social", "Enterprising", "Conventional" };
		// in the order of UnlockJobArchievement (the minigames count them so) and of UnlockItemSkill
		static readonly string[] Jobs = { "Accountant", "Programmer", "Entrepreneur", "FireFighter", "Pianist", "Teacher" };
		static readonly string[] SkillItems = { "Dumble", "Books", "Globe", "Laptop", "Mirror", "MusicianItems", "TV", "WhiteBoard" };

		static void Phone(GameObject ui)
		{
			GameObject phoneObj = Obj("PhoneUI", ui, null, 0f, 2f);
			PhoneUIScript phone = phoneObj.AddComponent<PhoneUIScript>();
			phone.PhoneBg = Obj("PhoneBg", phoneObj).AddComponent<Animator>();
			Wire(Obj("PhoneButton", phone.PhoneBg.gameObject), phone, "ClickPhone");
			phone.FadePhoneBg = Obj("FadePhoneBg", phoneObj).AddComponent<Animator>();
			phone.BlackScreen = Obj("BlackScreen", phoneObj).AddComponent<Animator>();

			phone.NotificationObj = Obj("NotificationObj", phoneObj);
			phone.TxtClockUI = Obj("TxtClockUI", phone.NotificationObj).AddComponent<Text>();
			phone.TxtDateUI = Obj("TxtDateUI", phone.NotificationObj).AddComponent<Text>();
			phone.MoodUI = Obj("MoodUI", phone.NotificationObj).AddComponent<Image>();

			phone.MenuObj = Obj("MenuObj", phoneObj);
			GameObject main = phone.MainContentObj = Obj("MainContentObj", phone.MenuObj);
			phone.ClockMenuTxt = Obj("ClockMenuTxt", main).AddComponent<Text>();
			phone.DateMenuTxt = Obj("DateMenuTxt", main).AddComponent<Text>();
			phone.MoneyMenuTxt = Obj("MoneyMenuTxt", main).AddComponent<Text>();
			phone.GreetingTxt = Obj("GreetingTxt", main).AddComponent<Text>();
			Wire(Obj("PersonalBtn", main), phone, "ClickPersonalBtn");
			Wire(Obj("SettingBtn", main), phone, "ClickSettingBtn");
			Wire(Obj("BackToGameBtn", main), phone, "ClickBackToGameBtn");
			Wire(Obj("ExitBtn", main), phone, "ClickExitBtn");

			GameObject personal = phone.PersonalContentObj = Obj("PersonalContentObj", phone.MenuObj);
			personal.AddComponent<Animator>();
			phone.CurrJobTxt = Obj("CurrJobTxt", personal).AddComponent<Text>();
			phone.TxtAchievementProgress = Obj("TxtAchievementProgress", personal).AddComponent<Text>();
			for (int i = 0; i < phone.SliderRiasec.Length; i++)
			{
				phone.SliderRiasec[i] = Obj("SliderRiasec" + i, personal).AddComponent<Slider>();
				phone.SliderRiasec[i].maxValue = 100f;
				Obj("Handle", Obj("Handle Slide Area", phone.SliderRiasec[i].gameObject));
				phone.LineRenderRiasec[i] = Obj("LineRenderRiasec" + i, personal).AddComponent<LineRenderer>();
				Wire(Obj("RiasecBtn" + i, personal), phone, "ClickRiasecBtn", i);
			}
			Wire(Obj("BackPersonalBtn", personal), phone, "ClickBackPersonalToMainContent");
			// the list scrolls when a finger drags it (CameraPrototypeScript sends the touches to the collider under it)
			GameObject list = Obj("AchievementList", personal, null, 0f, 0f, -0.1f);
			list.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 0.1f);
			ScrollDownArchievementScript scroll = list.AddComponent<ScrollDownArchievementScript>();
			scroll.MinPos = 0f;
			scroll.MaxPos = 2.8f;
			for (int i = 0; i < phone.JobArchievement.Length; i++) phone.JobArchievement[i] = Achievement(list, "JobArchievement" + i, Jobs[i], -0.2f * i);
			for (int i = 0; i < phone.ItemSkillArchievement.Length; i++) phone.ItemSkillArchievement[i] = Achievement(list, "ItemSkillArchievement" + i, SkillItems[i], -0.2f * (6 + i));

			phone.SettingContentObj = Obj("SettingContentObj", phone.MenuObj);
			Label(phone.SettingContentObj, "SettingTitle", "Settings");
			Wire(Obj("BackSettingBtn", phone.SettingContentObj), phone, "ClickBackSettingToMainContent");

			for (int i = 0; i < phone.RiasecObj.Length; i++)
			{
				phone.RiasecObj[i] = Obj("RiasecObj" + i, phone.MenuObj);
				Label(phone.RiasecObj[i], "RiasecTitle" + i, Riasec[i]);
				Wire(Obj("BackRiasecBtn" + i, phone.RiasecObj[i]), phone, "ClickBackRiasecToMainContentBtn", i);
			}

			GameObject reminder = Obj("AchievementReminder", phoneObj);
			phone.AchievementReminder = reminder.AddComponent<Animator>();
			Obj("ReminderBg", reminder);
			Obj("ReminderIcon", reminder).AddComponent<Image>();
			Obj("ReminderText", reminder).AddComponent<Text>();
			Fill(phone, new[] { "MoodType:4" });
		}

		/// <summary>An entry of the achievement list: its icon (grey until it is won) and its name.</summary>
		static GameObject Achievement(GameObject parent, string name, string title, float y)
		{
			GameObject go = Obj(name, parent, null, 0f, y);
			Obj(name + "Icon", go).AddComponent<Image>().sprite = new Sprite(title + "Icon");
			Obj(name + "Name", go).AddComponent<Text>().text = title;
			return go;
		}
	}
}
