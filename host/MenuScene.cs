// The menu side's scenes: Premenu (the first scene), Menu (main menu, level map, upgrade page, shop pages, energy,
// daily bonus) and Loading. One root per script, filled generically by Fill, then by-name fix-ups: the names the
// scripts' Clickcontrol dispatchers compare taps against, objects they find by name/tag/child, working inspector values,
// start states.
using System;
using System.Linq;
using System.Xml;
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
		Root<AdManager>();
		Root<Menusounds>();
		Storepage store = Root<Storepage>();
		Levelselection levels = Root<Levelselection>();
		Upgradepage upgrade = Root<Upgradepage>();
		Root<Currentupgradespage>();
		// Two panels of one script: each field gets its own.
		upgrade.Snipersetup = Gunsetup("Sniper", true);
		upgrade.Assaultsetup = Gunsetup("Assault", false);
		Purchasegun guns = Root<Purchasegun>();
		Armorpage armor = Root<Armorpage>();
		Equipmentpage equip = Root<Equipmentpage>();
		Meleepage melee = Root<Meleepage>();
		Buyclick buy = Root<Buyclick>();
		Discountpage discount = Root<Discountpage>();
		InappAlert alert = Root<InappAlert>();
		Alertpacks(alert);
		Energuypage energy = Root<Energuypage>();
		DailyBonus_BM bonus = Root<DailyBonus_BM>();
		GiftsPopUp gifts = Root<GiftsPopUp>();
		Introanim intro = Root<Introanim>();
		OnStartText title = Root<OnStartText>();
		Root<Pingpong>();
		Root<runimage>();
		Root<adjustToScreen>();
		// Last, so that the sources it collects in Awake for the sound switch include every other root's.
		Menupage menu = Root<Menupage>();
		// Objects two scripts share (the header's store button, the melee panel) and the pages' own raycast cameras.
		levels.Storebtn = upgrade.Storebtn = Plain("Cashbtn", upgrade.transform);
		upgrade.Meleeset = melee.Meleeset = Plain("Meleeset", melee.transform);
		levels.Discountset = discount.gameObject;
		store.Cam = store.gameObject;
		buy.Cam = buy.gameObject;
		Fill();

		// Buttons the scripts know by another name than their field's.
		levels.Popupclosebtn.name = "Popclose";
		levels.Playbtn.name = "Play";
		levels.Upgradebtn1.name = "Upgradesniper";
		levels.Upgradebbtn2.name = "Upgradeassault";
		levels.Energy.name = "Energybtn";
		upgrade.NxtBArmBtn.name = "ArmorNextBtn";
		upgrade.PrevBArmBtn.name = "ArmorPrevBtn";
		upgrade.NxtSetBtn.name = "EquipmentNextBtn";
		upgrade.PrevSetBtn.name = "EquipmentPrevBtn";
		energy.Watchvider.name = "VideoBtn";
		energy.Buyull.name = "Buyfull";
		gifts.giftsBtn.name = "GiftsBtn";
		menu.Settingbtn.name = "Settings";
		menu.Soundsbtn.name = "Soundbtn";
		menu.Aboutbtn.name = "About";
		menu.Helpbtn.name = "Help";
		levels.Highlighcamera.AddComponent<Camera>();
		menu.Bgcam.AddComponent<Camera>();
		intro.Playanim.AddComponent<Animator>();

		// Children the scripts find or tap by name.
		Children(gifts.giftsBtn, "Ribbon");
		Children(store.Storeset, "Storediscount", "Storeunlockalllevels", "Storeunlockallguns");
		Children(menu.gameObject, "Achievement", "Leaderboard", "Notification_On", "Notification_Off");
		Children(levels.Levelselected, "Levelselected1", "Levelselected2");
		Children(upgrade.Sidebuttons, "Sidesniper", "Sideassault", "Sidearmor", "Sideequipment", "Sidemelee", "Sidekits", "Sideloadout");
		for (int i = 1; i <= 6; i++)
		{
			Plain("Sniperslot" + i, upgrade.Sniperset.transform);
			Plain("Assaultslot" + i, upgrade.Assaultset.transform);
		}
		foreach (Gunupgradesetup setup in new[] { upgrade.Snipersetup, upgrade.Assaultsetup })
		{
			// The cost texts sit on their buy buttons, "<kind>magazines", "<kind>scopes", "<kind>silencers".
			string kind = setup.Issnipergun ? "Sniper" : "Assault";
			setup.Ammoscosttext.transform.parent = Plain(kind + "magazines", setup.transform).transform;
			setup.Scopecosttext.transform.parent = Plain(kind + "scopes", setup.transform).transform;
			setup.Silencercosttext.transform.parent = Plain(kind + "silencers", setup.transform).transform;
		}

		// Level map: 25 buttons "Level1".."Level25" under Levels, itself a child of Levelset.
		levels.Levels.transform.parent = levels.Levelset.transform;
		for (int i = 1; i <= 25; i++)
			Plain("Level" + i, levels.Levels.transform);
		levels.Selectedtheme = Enumerable.Range(0, 25).Select(i => (float)(i % 5 + 1)).ToArray();
		levels.Enemyiconpositions1 = new Vector3[25];
		levels.Enemyiconpositions2 = new Vector3[25];
		levels.Assingememyicon1 = Enumerable.Range(0, 25).Select(i => new Sprite()).ToArray();
		levels.Assingenemyicon2 = Enumerable.Range(0, 25).Select(i => new Sprite()).ToArray();
		levels.Assignlocationicon = Enumerable.Range(0, 25).Select(i => new Sprite()).ToArray();
		levels.Assignlocationname = Enumerable.Range(1, 25).Select(i => "Location " + i).ToArray();
		// The kill texts say what each level's data asks (Enemiestokill); the 50 text slots cycle over the levels.
		XmlDocument data = new XmlDocument();
		data.LoadXml(((TextAsset)Resources.Load("Levelsdata")).text);
		XmlNodeList missions = data.SelectNodes("Levels/*");
		levels.Assignkilltext = Enumerable.Range(0, 50).Select(i => "Kill " + missions[i % missions.Count].Attributes["Enemiestokill"].Value + " targets").ToArray();
		levels.Assignfindtext = Enumerable.Range(1, 50).Select(i => "Find the targets of mission " + i).ToArray();
		levels.Assignrewardamount = Enumerable.Range(1, 25).Select(i => "" + (1000 + 250 * i)).ToArray();

		// Six of each item, as long as the saved unlock strings, with their prices.
		guns.Snipercosts = new float[] { 0, 5000, 10000, 15000, 20000, 30000 };
		guns.Assaultcosts = new float[] { 0, 4000, 8000, 12000, 18000, 25000 };
		armor.Totalarmors = Enumerable.Range(1, 6).Select(i => Plain("Armor" + i, armor.transform)).ToArray();
		armor.Costofarmors = new float[] { 1000, 2000, 3000, 4500, 6000, 8000 };
		equip.TotalEquipment = Enumerable.Range(1, 6).Select(i => Plain("Equipment" + i, equip.transform)).ToArray();
		equip.Costofequipment = new float[] { 1500, 3000, 5000, 7500, 10000, 20000 };
		// Melee buy buttons: "Melebuybtn<n>" (the number starts at character 10), each with Buytext and a lock as third child.
		melee.Buybuttons = Enumerable.Range(1, 6).Select(i => Plain("Melebuybtn" + i, melee.Meleeset.transform)).ToArray();
		foreach (GameObject b in melee.Buybuttons)
			Children(b, "Buytext", "Icon", "Lock");
		melee.Costofmelees = new float[] { 500, 1000, 2000, 3000, 4500, 6000 };
		Kitbuttons(buy);

		// The daily bonus canvas: eight day slots and its two buttons; all of it on the UI layer, the root covering the screen.
		for (int i = 1; i <= 8; i++)
			Fill(Plain("Day" + i, bonus.bonusBtnsHolder.transform).AddComponent<dailyBonusObj_BM>());
		bonus.GetComponent<BoxCollider>().size = new Vector3(1000, 1000, 0.2f);
		Plain("ClaimBonus", bonus.transform).AddComponent<Button>().onClick.AddListener(bonus.ClaimBonus);
		Plain("OpenMenu", bonus.transform).AddComponent<Button>().onClick.AddListener(bonus.OpenMenu);

		// The energy popup closes through its button, wired in the scene: no script calls Energydown. So does the
		// in-app alert (on the result screen Checklevelstatus closes it).
		energy.Closebtn.AddComponent<Button>().onClick.AddListener(energy.Energydown);
		Plain("IappAlertclose", alert.transform).AddComponent<Button>().onClick.AddListener(alert.Close);

		title.mytext = "SELECT A CONTRACT";
		title.Startdelay = 5;

		// Rays start at z = -500 and the scripts cast them 1000 far: every root stays at z <= 0 and its objects at its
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
		"Knifeclose", "Bombclose", "Medikitclose", "Buyfull", "Storediscount", "Storeunlockalllevels", "Storeunlockallguns" }
		.Concat(new[] { "Sniperslot", "Assaultslot", "Melebuybtn", "Buyknife", "Buybomb", "Buymedikit" }.SelectMany(b => Enumerable.Range(1, 6).Select(i => b + i)))
		.Concat(Enumerable.Range(1, 7).Select(i => "Storebuy" + i)).ToArray();

	// The kits' buy buttons, each with its Count text, and their prices: the same in the menu and in a mission.
	// Buyclick knows the medikit buttons by another name than their fields'.
	static void Kitbuttons(Buyclick buy)
	{
		buy.Buymed1.name = "Buymedikit1";
		buy.Buymed2.name = "Buymedikit2";
		buy.Buymed3.name = "Buymedikit3";
		buy.Mediclose.name = "Medikitclose";
		foreach (GameObject b in new[] { buy.Buyknife1, buy.Buyknife2, buy.Buyknife3, buy.Buybomb1, buy.Buybomb2, buy.Buybomb3, buy.Buymed1, buy.Buymed2, buy.Buymed3 })
			Children(b, "Count");
		buy.Knifecosts = new float[] { 100, 180, 250 };
		buy.Bombcosts = new float[] { 150, 280, 400 };
		buy.Medikitcosts = new float[] { 120, 220, 300 };
	}

	// The in-app alert's packs, "Pack1".."Pack6", one for each of the store's coin packs, each buying its pack: the
	// same on the menu and the result screen.
	static void Alertpacks(InappAlert alert)
	{
		alert.packs = Enumerable.Range(0, 6).Select(i => Plain("Pack" + (i + 1), alert.transform)).ToArray();
		for (int i = 0; i < alert.packs.Length; i++)
		{
			int pack = i;
			alert.packs[i].AddComponent<Button>().onClick.AddListener(() => AdManager.instance.BuyItem(pack, false));
		}
	}

	static T Root<T>() where T : MonoBehaviour
	{
		return Add(typeof(T).Name, typeof(T)).GetComponent<T>();
	}

	// One gun's upgrade panel with its prices and the stats they buy.
	static Gunupgradesetup Gunsetup(string kind, bool sniper)
	{
		Gunupgradesetup setup = Add(kind + "setup", typeof(Gunupgradesetup)).GetComponent<Gunupgradesetup>();
		setup.Issnipergun = sniper;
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
