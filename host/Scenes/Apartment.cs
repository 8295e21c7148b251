// Stands in for the apartment's skill items (ApartementItemScript, the item triggers, the use bubble) and for the
// shop counter in BlockC (the shop panel of BlockUIManagerScript), which the Apartement and BlockC builders add.
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public static partial class Scenes
	{
		// where the items stand in the Apartement, in item order: far enough apart that the player (0.3 wide) leaves
		// one trigger before he enters the next, and clear of the bed (-0.288), of the spot where he comes in from
		// BlockC (2.805) and of the door (3.3)
		static readonly float[] SkillItemX = { -2.95f, -2.3f, -1.65f, -1f, 0.4f, 1.05f, 1.7f, 2.35f };

		static BlockUIManagerScript UiOf(GameObject root)
		{
			return root.transform.FindChild(root.name + "UI").GetComponent<BlockUIManagerScript>();
		}

		/// <summary>The eight skill items, each with its arrow and its trigger (named as the item, which
		/// EnterButtonScript.ClickEnter compares), and the bubble that shows the item used.</summary>
		static void SkillItemSpots(GameObject root)
		{
			ApartementItemScript items = Obj("ApartementItems", root).AddComponent<ApartementItemScript>();
			int n = SkillItems.Length;
			items.ItemSkillObj = new GameObject[n];
			items.ItemSkillArrow = new GameObject[n];
			items.ItemSkillCollider = new GameObject[n];
			BlockUIManagerScript ui = UiOf(root);
			ui.SkillItemNotif = new GameObject[n];
			for (int i = 0; i < n; i++)
			{
				string item = SkillItems[i];
				items.ItemSkillObj[i] = Obj(item + "Obj", root, null, SkillItemX[i]);
				items.ItemSkillObj[i].AddComponent<SpriteRenderer>();
				items.ItemSkillArrow[i] = Obj(item + "Arrow", root, null, SkillItemX[i], 1.2f);
				items.ItemSkillCollider[i] = Spot(root, "SkillItem", item, SkillItemX[i]);
				ui.SkillItemNotif[i] = Label(ui.BubbleChat, item + "Sprite", item).gameObject;
			}
		}

		/// <summary>The shop counter (a "Shop" trigger) and the shop panel: the main page (Buy, close), the items
		/// page (the eight items, each a button holding its "sold" mark, and back), the keeper's line, the money
		/// ("ShopMoneyUI" with the money text and the taken-money template) and the not-enough-money message.
		/// The panel's parts are the UI's placeholders, put in their places.</summary>
		static void ShopCounter(GameObject root, float x)
		{
			Spot(root, "Shop", "Shop", x, 0.4f);
			BlockUIManagerScript ui = UiOf(root);
			GameObject shop = ui.ShopObj = Obj("ShopObj", ui.gameObject);
			foreach (Component part in new Component[] { ui.FadeShopBg, ui.TxtShopKeeper, ui.NotEnoughMoneyBg, ui.NotEnoughMoneyText })
				part.transform.SetParent(shop.transform);
			GameObject money = Obj("ShopMoneyUI", shop);
			ui.TxtShopMoney.transform.SetParent(money.transform);
			ui.MoneyTaken.transform.SetParent(money.transform);
			ui.MoneyTaken.AddComponent<Text>();

			ui.ShopMainContent.transform.SetParent(shop.transform);
			Wire(Obj("BuyBtn", ui.ShopMainContent), ui, "ClickBuy");
			Wire(Obj("CloseShopBtn", ui.ShopMainContent), ui, "CloseShop");
			ui.ShopItemContent.transform.SetParent(shop.transform);
			for (int i = 0; i < ui.SoldItemSkill.Length; i++)
			{
				GameObject button = Obj(SkillItems[i] + "Btn", ui.ShopItemContent);
				Wire(button, ui, "ClickBuyItemSkill", i);
				Label(button, SkillItems[i] + "Price", SkillItems[i] + " 900 Dc");
				ui.SoldItemSkill[i].transform.SetParent(button.transform);
				Label(ui.SoldItemSkill[i], "SoldItemSkill" + i + "Mark", "Sold");
			}
			Wire(Obj("BackBuyBtn", ui.ShopItemContent), ui, "ClickBackBuy");
		}
	}
}
