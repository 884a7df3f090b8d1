// The menu side's scenes: Premenu (the first scene), Menu (main menu, level map, upgrade page, shop pages, energy,
// daily bonus) and Loading. One root per script, then by-name fix-ups: the names the scripts' Clickcontrol
// dispatchers compare taps against, objects they find by name/tag/child, working inspector values, start states.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void BuildMenuSide(string name)
	{
		if (name == "Premenu")
			Add("Premenu", typeof(Premenu));
		else if (name == "Loading")
		{
			Add("Loading", typeof(Loading), typeof(Facts));
			Fill();
		}
		else
			BuildMenu();
	}

	static void BuildMenu()
	{
		Add("Main Camera").tag = "MainCamera";
		iTweenPath path = Add("Path1", typeof(iTweenPath)).GetComponent<iTweenPath>();
		path.pathName = "Path1";
		path.nodes.AddRange(new[] { new Vector3(0, 3, -12), new Vector3(2, 2, -10), new Vector3(0, 1, -8), new Vector3(0, 0, -6) });
		Add("AdManager", typeof(AdManager));
		Add("Menusounds", typeof(Menusounds));
		Storepage store = Add("Storepage", typeof(Storepage)).GetComponent<Storepage>();
		store.Cam = store.gameObject;

		// Level map: 25 buttons "Level1".."Level25" under Levels, itself a child of Levelset.
		Levelselection levels = Add("Levelselection", typeof(Levelselection)).GetComponent<Levelselection>();
		levels.Levelset = Plain("Levelset", levels.transform);
		levels.Levels = Plain("Levels", levels.Levelset.transform);
		for (int i = 1; i <= 25; i++)
			Plain("Level" + i, levels.Levels.transform);
		levels.Levelselected = Plain("Levelselected", levels.transform);
		Children(levels.Levelselected, "Levelselected1", "Levelselected2");
		levels.Highlighcamera = Plain("Highlighcamera", levels.transform);
		levels.Highlighcamera.AddComponent<Camera>();
		levels.Popupclosebtn = Plain("Popclose", levels.transform);
		levels.Playbtn = Plain("Play", levels.transform);
		levels.Upgradebtn1 = Plain("Upgradesniper", levels.transform);
		levels.Upgradebbtn2 = Plain("Upgradeassault", levels.transform);
		levels.Energy = Plain("Energybtn", levels.transform);
		levels.Selectedtheme = Enumerable.Range(0, 25).Select(i => (float)(i % 5 + 1)).ToArray();
		levels.Enemyiconpositions1 = new Vector3[25];
		levels.Enemyiconpositions2 = new Vector3[25];
		levels.Assingememyicon1 = Enumerable.Range(0, 25).Select(i => new Sprite()).ToArray();
		levels.Assingenemyicon2 = Enumerable.Range(0, 25).Select(i => new Sprite()).ToArray();
		levels.Assignlocationicon = Enumerable.Range(0, 25).Select(i => new Sprite()).ToArray();
		levels.Assignlocationname = Enumerable.Range(1, 25).Select(i => "Location " + i).ToArray();
		levels.Assignkilltext = Enumerable.Range(1, 50).Select(i => "Kill " + (i % 5 + 2) + " targets").ToArray();
		levels.Assignfindtext = Enumerable.Range(1, 50).Select(i => "Find the targets of mission " + i).ToArray();
		levels.Assignrewardamount = Enumerable.Range(1, 25).Select(i => "" + (1000 + 250 * i)).ToArray();

		Upgradepage upgrade = Add("Upgradepage", typeof(Upgradepage)).GetComponent<Upgradepage>();
		Currentupgradespage current = Add("Currentupgradespage", typeof(Currentupgradespage)).GetComponent<Currentupgradespage>();
		upgrade.Snipersetup = Gunsetup("Sniper", true);
		upgrade.Assaultsetup = Gunsetup("Assault", false);
		upgrade.Sniperset = Plain("Sniperset", upgrade.transform);
		upgrade.Assaultset = Plain("Assaultset", upgrade.transform);
		for (int i = 1; i <= 6; i++)
		{
			Plain("Sniperslot" + i, upgrade.Sniperset.transform);
			Plain("Assaultslot" + i, upgrade.Assaultset.transform);
		}
		upgrade.Sidebuttons = Plain("Sidebuttons", upgrade.transform);
		Children(upgrade.Sidebuttons, "Sidesniper", "Sideassault", "Sidearmor", "Sideequipment", "Sidemelee", "Sidekits", "Sideloadout", "Sideselected");
		upgrade.Sideselected = upgrade.Sidebuttons.transform.FindChild("Sideselected").gameObject;
		upgrade.Armouritems = Enumerable.Range(1, 6).Select(i => Plain("Armouritem" + i, upgrade.transform)).ToArray();
		upgrade.Meleeitems = Enumerable.Range(1, 6).Select(i => Plain("Meleeitem" + i, upgrade.transform)).ToArray();
		upgrade.NxtBArmBtn = Plain("ArmorNextBtn", upgrade.transform);
		upgrade.PrevBArmBtn = Plain("ArmorPrevBtn", upgrade.transform);
		upgrade.NxtSetBtn = Plain("EquipmentNextBtn", upgrade.transform);
		upgrade.PrevSetBtn = Plain("EquipmentPrevBtn", upgrade.transform);
		// The header's store button, shared with the level map.
		levels.Storebtn = upgrade.Storebtn = Plain("Cashbtn", upgrade.transform);
		Purchasegun guns = Add("Purchasegun", typeof(Purchasegun)).GetComponent<Purchasegun>();
		guns.Snipercosts = new float[] { 0, 5000, 10000, 15000, 20000, 30000 };
		guns.Assaultcosts = new float[] { 0, 4000, 8000, 12000, 18000, 25000 };

		Armorpage armor = Add("Armorpage", typeof(Armorpage)).GetComponent<Armorpage>();
		armor.Totalarmors = Enumerable.Range(1, 6).Select(i => Plain("Armor" + i, armor.transform)).ToArray();
		foreach (GameObject a in armor.Totalarmors)
			Children(a, "Lock");
		armor.Availablearmors = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
		armor.Costofarmors = new float[] { 1000, 2000, 3000, 4500, 6000, 8000 };
		armor.Nameofarmors = armor.Armornamestext = Enumerable.Range(1, 6).Select(i => "Armour " + i).ToArray();
		armor.Detail1 = armor.Detail2 = armor.Detail3 = Enumerable.Range(1, 6).Select(i => "+" + (i * 10) + " health").ToArray();

		Equipmentpage equip = Add("Equipmentpage", typeof(Equipmentpage)).GetComponent<Equipmentpage>();
		equip.TotalEquipment = Enumerable.Range(1, 6).Select(i => Plain("Equipment" + i, equip.transform)).ToArray();
		foreach (GameObject e in equip.TotalEquipment)
			Children(e, "Lock");
		equip.AvailableEquipment = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
		equip.Costofequipment = new float[] { 1500, 3000, 5000, 7500, 10000, 20000 };
		equip.Nameofequipment = equip.Equipmentnamestext = Enumerable.Range(1, 6).Select(i => "Bundle " + i).ToArray();
		equip.Detail1 = equip.Detail2 = equip.Detail3 = Enumerable.Range(1, 6).Select(i => "Bundle " + i + " kit").ToArray();

		// Melee buy buttons: "Melebuybtn<n>" (the number starts at character 10), each with Buytext and a lock as third child.
		Meleepage melee = Add("Meleepage", typeof(Meleepage)).GetComponent<Meleepage>();
		upgrade.Meleeset = melee.Meleeset = Plain("Meleeset", melee.transform);
		melee.Buybuttons = Enumerable.Range(1, 6).Select(i => Plain("Melebuybtn" + i, melee.Meleeset.transform)).ToArray();
		foreach (GameObject b in melee.Buybuttons)
			Children(b, "Buytext", "Icon", "Lock");
		melee.Costofmelees = new float[] { 500, 1000, 2000, 3000, 4500, 6000 };

		Buyclick buy = Add("Buyclick", typeof(Buyclick)).GetComponent<Buyclick>();
		buy.Cam = buy.gameObject;
		buy.Buymed1 = Plain("Buymedikit1", buy.transform);
		buy.Buymed2 = Plain("Buymedikit2", buy.transform);
		buy.Buymed3 = Plain("Buymedikit3", buy.transform);
		buy.Mediclose = Plain("Medikitclose", buy.transform);
		foreach (string b in new[] { "Buyknife1", "Buyknife2", "Buyknife3", "Buybomb1", "Buybomb2", "Buybomb3" })
			typeof(Buyclick).GetField(b).SetValue(buy, Plain(b, buy.transform));
		foreach (GameObject b in new[] { buy.Buyknife1, buy.Buyknife2, buy.Buyknife3, buy.Buybomb1, buy.Buybomb2, buy.Buybomb3, buy.Buymed1, buy.Buymed2, buy.Buymed3 })
			Children(b, "Count");
		buy.Knifecosts = new float[] { 100, 180, 250 };
		buy.Bombcosts = new float[] { 150, 280, 400 };
		buy.Medikitcosts = new float[] { 120, 220, 300 };

		Discountpage discount = Add("Discountpage", typeof(Discountpage)).GetComponent<Discountpage>();
		levels.Discountset = discount.gameObject;
		Add("InappAlert", typeof(InappAlert));
		Energuypage energy = Add("Energuypage", typeof(Energuypage)).GetComponent<Energuypage>();
		energy.Watchvider = Plain("VideoBtn", energy.transform);

		// The daily bonus canvas: eight day slots; all of it on the UI layer, the root covering the screen.
		DailyBonus_BM bonus = Add("DailyBonus_BM", typeof(DailyBonus_BM)).GetComponent<DailyBonus_BM>();
		bonus.bonusBtnsHolder = Plain("bonusBtnsHolder", bonus.transform);
		for (int i = 1; i <= 8; i++)
			Fill(Plain("Day" + i, bonus.bonusBtnsHolder.transform).AddComponent<dailyBonusObj_BM>());
		bonus.GetComponent<BoxCollider>().size = new Vector3(1000, 1000, 0.2f);
		Plain("ClaimBonus", bonus.transform).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(bonus.ClaimBonus);
		Plain("OpenMenu", bonus.transform).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(bonus.OpenMenu);

		GiftsPopUp gifts = Add("GiftsPopUp", typeof(GiftsPopUp)).GetComponent<GiftsPopUp>();
		gifts.giftsBtn = Plain("GiftsBtn", gifts.transform);
		Children(gifts.giftsBtn, "Ribbon");
		Introanim intro = Add("Introanim", typeof(Introanim)).GetComponent<Introanim>();
		intro.Playanim = Plain("Playanim", intro.transform);
		intro.Playanim.AddComponent<Animator>();
		OnStartText title = Add("OnStartText", typeof(OnStartText)).GetComponent<OnStartText>();
		title.mytext = "SELECT A CONTRACT";
		title.Startdelay = 5;
		Add("Pingpong", typeof(Pingpong));
		Add("runimage", typeof(runimage));
		Add("adjustToScreen", typeof(adjustToScreen));

		// Last, so that the sources it collects in Awake for the sound switch include every other root's.
		Menupage menu = Add("Menupage", typeof(Menupage)).GetComponent<Menupage>();
		menu.Settingbtn = Plain("Settings", menu.transform);
		menu.Soundsbtn = Plain("Soundbtn", menu.transform);
		menu.Aboutbtn = Plain("About", menu.transform);
		menu.Helpbtn = Plain("Help", menu.transform);
		menu.Bgcam = Plain("Bgcam", menu.transform);
		menu.Bgcam.AddComponent<Camera>();
		Children(menu.gameObject, "Achievement", "Leaderboard", "Notification_On", "Notification_Off");

		Fill();

		// Rays start at z = -1000 and the scripts cast them 1000 far: every root stays at z <= 0 and its objects at its
		// depth. The buttons the scripts compare taps against stand in front, each in a screen column of its own, so
		// that panels moved over one another never hide one button behind another; the level buttons keep their own
		// columns to the right of the map's origin, which the map's scrolling moves.
		levels.Levelset.transform.position = new Vector3(0, levels.Levelset.transform.position.y, levels.Levelset.transform.position.z);
		int column = 0;
		foreach (GameObject root in roots)
		{
			Vector3 p = root.transform.position;
			root.transform.position = new Vector3(p.x, p.y, -Math.Abs(p.z));
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				if (t == root.transform)
					continue;
				bool button = t.parent == levels.Levels.transform || Buttons.Contains(t.name);
				if (t.parent == levels.Levels.transform)
					t.position = new Vector3(50 + 0.25f * int.Parse(t.name.Substring(5)), t.position.y, t.position.z);
				else if (button)
					t.position = new Vector3(-45 + 0.25f * column++, t.position.y, t.position.z);
				bool onButton = !button && (Buttons.Contains(t.parent.name) || t.parent.parent == levels.Levels.transform);
				t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, button ? -10 : onButton ? 1 : 0);
			}
		}
		foreach (Transform t in bonus.GetComponentsInChildren<Transform>(true))
			t.gameObject.layer = LayerMask.NameToLayer("UI");
		levels.Unlockalllevelspopup.SetActive(false);
		upgrade.Unlockallgunspopup.SetActive(false);
		menu.Ontext.SetActive(false);
	}

	static readonly string[] Buttons = new[] {
		"Contract", "Inventory", "Store", "Settings", "Soundbtn", "About", "Help", "Settingsclose", "Notification_On", "Notification_Off",
		"VideoBtn", "GiftsBtn", "Achievement", "Leaderboard", "Play", "Popclose", "Backbtn", "Upgradesniper", "Upgradeassault", "Cashbtn",
		"Energybtn", "Ratego", "Rateclose", "Storeclose", "Sniperbutton", "Assaultbutton", "Armorbutton", "Meleebutton", "Medikitbutton",
		"Knifebutton", "Granadebutton", "Startmissionbutton", "Sidesniper", "Sideassault", "Sidearmor", "Sideequipment", "Sidemelee",
		"Sidekits", "Sideloadout", "Snipermagazines", "Sniperscopes", "Snipersilencers", "Assaultmagazines", "Assaultscopes",
		"Assaultsilencers", "ArmorNextBtn", "ArmorPrevBtn", "Armorbuy", "EquipmentNextBtn", "EquipmentPrevBtn", "Equipmentbuy",
		"Knifeclose", "Bombclose", "Medikitclose" }
		.Concat(new[] { "Sniperslot", "Assaultslot", "Melebuybtn", "Buyknife", "Buybomb", "Buymedikit" }.SelectMany(b => Enumerable.Range(1, 6).Select(i => b + i)))
		.Concat(Enumerable.Range(1, 7).Select(i => "Storebuy" + i)).ToArray();

	// One gun's upgrade panel: buy buttons "<kind>magazines", "<kind>scopes", "<kind>silencers" holding the cost texts.
	static Gunupgradesetup Gunsetup(string kind, bool sniper)
	{
		Gunupgradesetup setup = Add(kind + "setup", typeof(Gunupgradesetup)).GetComponent<Gunupgradesetup>();
		setup.Issnipergun = sniper;
		setup.Ammoscosttext = Plain("Ammoscosttext", Plain(kind + "magazines", setup.transform).transform).GetComponent<TextMesh>();
		setup.Scopecosttext = Plain("Scopecosttext", Plain(kind + "scopes", setup.transform).transform).GetComponent<TextMesh>();
		setup.Silencercosttext = Plain("Silencercosttext", Plain(kind + "silencers", setup.transform).transform).GetComponent<TextMesh>();
		setup.Gunammocost = new float[] { 500, 1000, 1500 };
		setup.Gunammovalues = new float[] { 8, 10, 12 };
		setup.Reloadtime = new float[] { 2.5f, 2f, 1.5f };
		setup.Gunscopecost = new float[] { 800, 1600, 2400 };
		setup.Gunscopevalues = new float[] { 2, 3, 4, 5 };
		setup.Stability = new float[] { 50, 60, 70, 80 };
		setup.Power = new float[] { 0.45f, 0.55f, 0.65f, 0.75f };
		setup.Gunsielncercost = new float[] { 1000 };
		setup.Gunsilentvalue = new float[] { 1 };
		setup.Initailpower = "40";
		setup.Initialmagazines = "6";
		setup.Initialstability = "40%";
		setup.Initialscope = "1";
		setup.Initialreloadtime = "3 sec";
		return setup;
	}
}
