using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's three scenes, built as Unity would load them: every root is made inactive, filled
/// with its scripts and the values the inspector would have set, then woken in Awake order.
/// </summary>
public static class Scenes
{
	/// <summary>The first scene: the save is made and read, the bar fills, then MeunMain.</summary>
	public const string First = "Loading";

	public static void Build(string name)
	{
		switch (name)
		{
			case First: Loading(); break;
			case "MeunMain": MeunMain(); break;
			case "GamePlay": GamePlay(); break;
			default: throw new ArgumentException("no scene " + name);
		}
	}

	static void Loading()
	{
		GameObject sdk = Obj("SDKListen", null, false);
		sdk.AddComponent<SDKListen>();
		GameObject p = Obj("PlayerProperties", null, false);
		PlayerProperties ppts = p.AddComponent<PlayerProperties>();
		p.AddComponent<LoadPlayerXML>();
		p.AddComponent<StartXMLLoad>();
		ppts.GuidesState = new int[8];
		ppts.MonsterID = new string[4];
		ppts.MonsterHP = new int[4];
		ppts.BombATK = 200;   // a kicked bomb's damage to the boss: nothing in the code sets it
		GameObject anchor;
		GameObject ui = UiRoot(out anchor);
		ppts.Loding = Bar("Loding", anchor);
		On(sdk, p, ui);
	}

	static void MeunMain()
	{
		GameObject anchor;
		GameObject ui = UiRoot(out anchor);
		GameObject logo = Obj("Logo", anchor, true);
		Obj("Sprite", Obj("Music", logo, true), true).AddComponent<UISprite>().spriteName = "UI_Music";
		Obj("Gengduoyouxi", logo, true);
		GameObject kaiShi = Obj("KaiShi", anchor, false);
		Obj("Shengji", kaiShi, true);
		Obj("PlayGame", kaiShi, true);
		GameObject money = Obj("Money", anchor, false);
		Obj("Back", money, true);
		GameObject up = Obj("PlayerUP", anchor, false);
		Obj("Shengji", up, true);
		GameObject guanKa = Obj("GuanKaObjetc", anchor, false);
		GameObject xuanZhe = Obj("GuanKaXuanZhe", anchor, false);
		Obj("Button2", xuanZhe, true);
		GameObject loading = Obj("Loading", anchor, false);

		MenuPlayer mp = Obj("MenuPlayer", anchor, true).AddComponent<MenuPlayer>();
		MenuMessage mm = Obj("menuMessage", anchor, true).AddComponent<MenuMessage>();
		mm.mp = mp;
		mm.CameraObject = ui;
		mm.Logo = logo;
		mm.KaiShi = kaiShi;
		mm.Money = money;
		mm.PlayerUP = up;
		mm.WuQi = Obj("WuQi", anchor, false);
		mm.BrideObject = Obj("BrideObject", anchor, false);
		mm.GuanKaObjetc = guanKa;
		mm.GuamKaBeijing = Obj("GuamKaBeijing", anchor, false);
		mm.GuanKaXuanZhe = xuanZhe;
		mm.Lingqu = Obj("Lingqu", guanKa, false);
		mm.Lingqu.AddComponent<UISprite>().spriteName = "lingqu"; // the badge on the reward button
		mm.TiliButton = Obj("TiliButton", guanKa, true);
		mm.wuxian = Obj("wuxian", guanKa, false);
		mm.Loading = loading;
		mm.JinDuTiao = Bar("JinDuTiao", loading);
		Fill(mm, mm.gameObject, new string[0]);

		Len(mp, 5, "HP", "ATK", "Defense", "HpQian", "ATKQian", "DefenseQian", "HPHou", "ATKHou", "DefenseHou",
			"XingQian", "XingHou", "WeaponXing", "WeaponXingQian", "WeaponXingHou");
		Len(mp, 1, "HuoBi", "BrideHuoBi", "JieSuoWeapon", "GuanKaLabel");
		Len(mp, 2, "WeaponUISprite", "WeaponSkill", "YouJianTou", "BrideTouXiang", "WeaponSkillName");
		// [0] on one panel, [1] on another
		mp.HeroPinJie = new UISprite[] { (UISprite)Blank(typeof(UISprite), "HeroPinJie0", kaiShi), (UISprite)Blank(typeof(UISprite), "HeroPinJie1", up) };
		mp.ShengJiDengJi = new UILabel[] { (UILabel)Blank(typeof(UILabel), "ShengJiDengJi0", mm.WuQi), (UILabel)Blank(typeof(UILabel), "ShengJiDengJi1", mm.BrideObject) };
		Len(mp, 3, "WeaponPinJie", "BridePinJie", "BrideXuanQu", "GuanKaSp", "WeaponName", "JiangLiJinBi");
		Len(mp, 6, "SkillLaber", "BrideName");
		Fill(mp, kaiShi, "HeroName", "Declaration", "JieShuo", "JiesuoHuobi", "HP", "ATK", "Defense");
		Fill(mp, money, "Gold", "Gem", "TiLiTime", "viptubiao");
		Fill(mp, up, "ShengJiText", "ShengjiHuobi", "YiJianManJi", "HpQian", "ATKQian", "DefenseQian", "HPHou", "ATKHou",
			"DefenseHou", "XingQian", "XingHou");
		Fill(mp, mm.WuQi, "WeaponUpText", "WeaponUISprite", "WeaponXing", "WeaponXingQian", "WeaponXingHou", "WeaponSkill",
			"HuoBi", "YouJianTou", "WeaponPinJie", "JieSuoWeapon", "WeaponName", "WeaponSkillName", "SkillLaber",
			"JieSuoWeaponObject", "ShengJiWeaponObject", "ShengJiXianShi", "WeaponTiao", "WeaponYiJianShengji", "WeaponTeXiao");
		Fill(mp, mm.BrideObject, "BrideUpText", "ChuZhanText", "BrideSuiPian", "BrideSuiPianNember", "BrideHuoBi",
			"BrideTouXiang", "BridePinJie", "BrideXuanQu", "BrideName", "BrideSkill", "BrideYiJianShengJi", "BrideMianBan",
			"BrideJiesuo", "BrideShengJi", "BrideTeXiao");
		Fill(mp, xuanZhe, "GuanKaShuoMing", "JiangLiJinBi", "GuanKaSp");
		Fill(mp, guanKa, "GuanKaLabel");
		// the models the menu builds itself stay empty
		Fill(mp, mp.gameObject, new string[0], "PlayerObject", "BridePlayObject", "PlayerAmt", "PlayerMesh", "WuQi",
			"WeaponObject", "BrideObject");
		On(ui);
	}

	static void GamePlay()
	{
		GameObject anchor;
		GameObject ui = UiRoot(out anchor);
		GameObject cam = Obj("Main Camera", null, false);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 4f, 1.95f);
		Camera camera = cam.AddComponent<Camera>();
		SmoothFollow follow = cam.AddComponent<SmoothFollow>();
		SceneRungame srg = Obj("SceneRun", null, false).AddComponent<SceneRungame>();

		GameObject p = Obj("Player", null, false);
		p.tag = "Player";
		p.transform.position = new Vector3(0f, 0f, 7.95f);
		Box(p, new Vector3(0f, 1f, 0f), new Vector3(1f, 2f, 1f));
		Player pl = p.AddComponent<Player>();
		GameObject face = Obj("HitFace", p, true);
		Box(face, new Vector3(0f, 1f, 1.05f), new Vector3(0.8f, 1.6f, 1f)); // in front of the player's box, deeper than a frame's run
		HitFace hit = face.AddComponent<HitFace>();
		GameObject ground = Obj("dimian", p, true);
		ground.transform.localPosition = new Vector3(0f, 1f, -1f); // its ray down misses the player's own box
		dimian dm = ground.AddComponent<dimian>();
		follow.target = p.transform;
		follow.distance = 6f;
		follow.height = 4f;

		PlayMenuMessage pmm = Obj("MenuMessage", anchor, true).AddComponent<PlayMenuMessage>();
		GameObject rungame = Obj("Rungame", pmm.gameObject, true);
		pmm.Rungame = rungame;
		pmm.PaokuDaoJu = Obj("PaokuDaoJu", rungame, true);
		pmm.ZhanDouDaoJu = Obj("ZhanDouDaoJu", rungame, true);
		pmm.RenWu = Obj("RenWu", rungame, true);
		pmm.Restart = Obj("Restart", pmm.gameObject, false);
		pmm.Loading = Obj("Loading", pmm.gameObject, false);
		pmm.JinDuTiao = Bar("JinDuTiao", pmm.Loading);
		SkillScripts skills = Obj("SkillScripts", pmm.ZhanDouDaoJu, true).AddComponent<SkillScripts>();
		pmm.PlayerMessage = pl;
		pmm.srg = srg;
		pmm.skillScripts = skills;
		Len(pmm, 4, "GameUILaber");
		Len(pmm, 2, "ButtonLabel");
		Len(pmm, 3, "xingxing", "youcuo");
		Fill(pmm, pmm.Restart, "BiaoTi", "GameUILaber", "ButtonLabel", "xingxing", "youcuo");
		Fill(pmm, pmm.gameObject, new string[0]);
		pmm.DaoJiShi.gameObject.SetActive(false);
		Fill(skills, skills.gameObject, new string[0]);

		pl.Srg = srg;
		pl.pmm = pmm;
		pl.dm = dm;
		pl.Hitface = hit;
		pl.CameraObject = cam;
		pl.menuCamera = camera;
		pl.h_sfow = follow;
		pl.MoveSpeed = 10f;
		Len(pl, 5, "HPObject");
		pl.DaoJuNember = new UILabel[8]; // 0-3 the run's item bar, 4-7 the fight's
		for (int i = 0; i < 8; i++)
			pl.DaoJuNember[i] = (UILabel)Blank(typeof(UILabel), "DaoJuNember" + i, i < 4 ? pmm.PaokuDaoJu : pmm.ZhanDouDaoJu);
		Fill(pl, rungame, "HPObject");
		foreach (GameObject h in pl.HPObject) h.AddComponent<UISprite>().spriteName = "xueliang"; // the HP hearts
		Fill(pl, pmm.RenWu, "MuBiaoTouXiang", "GuoGuanMonstersLabel");
		// what the player creates or picks up itself stays empty
		Fill(pl, p, new string[0], "Amt", "HeroObject", "MyTrailRenderer", "benpao", "citie", "hudun", "reqiqiuObject",
			"PlayerMesh", "WuQi", "BridePlayObject", "XLTownSky", "ShuangBeiGongJi", "PengZhuangObject");
		hit.srg = srg;
		hit.PL = pl;
		srg.PL = pl;
		srg.RunSpeedKey = 21f;
		Fill(srg, rungame, "Meter", "JinbiLabel");
		Fill(srg, srg.gameObject, new string[0], "SceneRunObject", "BossObject", "DaHuangYaObject", "ReqiqiuGold");
		On(cam, srg.gameObject, p, ui);
	}

	// ---- helpers ----

	static GameObject Obj(string name, GameObject parent, bool active)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static void On(params GameObject[] roots)
	{
		foreach (GameObject go in roots) go.SetActive(true);
	}

	/// <summary>NGUI's root: the UI camera "Camera" and its "Anchor", where views open.</summary>
	static GameObject UiRoot(out GameObject anchor)
	{
		GameObject ui = Obj("Camera", null, false);
		ui.AddComponent<Camera>();
		anchor = Obj("Anchor", ui, true);
		return ui;
	}

	/// <summary>A loading bar: a sprite whose x scale the code grows from 0 to 1.</summary>
	static GameObject Bar(string name, GameObject parent)
	{
		GameObject bar = Obj(name, parent, true);
		bar.AddComponent<UISprite>().spriteName = "jindutiao";
		bar.transform.localScale = new Vector3(0f, 1f, 1f);
		return bar;
	}

	static void Box(GameObject go, Vector3 center, Vector3 size)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.center = center;
		box.size = size;
	}

	/// <summary>Sets the named array fields to new arrays of length n.</summary>
	static void Len(MonoBehaviour mb, int n, params string[] fields)
	{
		foreach (string f in fields)
		{
			FieldInfo fi = mb.GetType().GetField(f);
			fi.SetValue(mb, Array.CreateInstance(fi.FieldType.GetElementType(), n));
		}
	}

	static void Fill(MonoBehaviour mb, GameObject under, params string[] fields)
	{
		Fill(mb, under, fields, new string[0]);
	}

	/// <summary>
	/// Gives each empty public field of a stand-in type (GameObject or a component, or an array of
	/// them) a blank placeholder under 'under': a child named after the field (arrays: name + index)
	/// carrying that component. Only the named fields, or, when none are named, all but 'leave'.
	/// </summary>
	static void Fill(MonoBehaviour mb, GameObject under, string[] fields, params string[] leave)
	{
		foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (fields.Length > 0 ? Array.IndexOf(fields, f.Name) < 0 : Array.IndexOf(leave, f.Name) >= 0) continue;
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t.Assembly != typeof(GameObject).Assembly || t.IsAbstract
				|| (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
			if (f.FieldType.IsArray)
			{
				Array a = (Array)f.GetValue(mb) ?? Array.CreateInstance(t, 0);
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) == null) a.SetValue(Blank(t, f.Name + i, under), i);
				f.SetValue(mb, a);
			}
			else if (f.GetValue(mb) == null) f.SetValue(mb, Blank(t, f.Name, under));
		}
	}

	static object Blank(Type t, string name, GameObject under)
	{
		GameObject go = Obj(name, under, true);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t);
	}
}
