/*
 * Static helpers for loading XML and for changing a player's hero body and weapon. XML comes
 * either from a file under the persistent data folder, which may be missing and give null, or from
 * a text asset under Resources/XML. AddHeroObject is the main path: by hero it replaces the weapon
 * through SetWeapon, sets the name label, and calls AddObject to bring in the body prefab and bind
 * its skinned mesh to the player's own Bip001 skeleton. It then finds the new body by name,
 * returns its second material through yan, and deactivates the player object.
 */
using UnityEngine;
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;

public class MyStaticFunc : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}
	
	/// <summary>
	/// 设置XML的路径
	/// </summary>
	/// <param name="XML">xml名字及类型</param>
	/// <returns>返回XML的路径及名字</returns>
	public static string SetXMLpath(string XML)
	{
		// For example "data.xml" gives persistentDataPath + "/data.xml".
		return Application.persistentDataPath + "/" + XML;
	}
	
	/// <summary>
	/// 更新XML文件，取得XML的文档Document
	/// </summary>
	/// <param name="xml">Xml.</param>
	/// <returns></returns>
	public static XmlDocument SetXmlDocument(string xml)
	{
		string xmlpath = MyStaticFunc.SetXMLpath(xml);
		// When the file is missing, the method gives null rather than an empty document, so
		// callers must check for it.
		if (File.Exists(xmlpath))
		{
			XmlDocument xmldc=new XmlDocument();
			xmldc.Load(xmlpath);
			return xmldc;
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// 获得XML文件的文档Document
	/// </summary>
	/// <param name="xml">Xml.</param>
	/// <returns></returns>
	public static XmlDocument GetXmlDocument(string xml)
	{
		// The name is given without an extension and is read as the text of the asset; if nothing
		// is found at that path, Resources.Load returns null and ToString throws.
		string xmlText = Resources.Load("XML/" + xml).ToString();
		XmlDocument xmldc=new XmlDocument();
		xmldc.LoadXml(xmlText);
		return xmldc;
	}
	
	/// <summary>
	/// 设置武器
	/// </summary>
	/// <param name="ppts">Ppts.</param>
	/// <param name="WuQi">Wu qi.</param>
	/// <param name="PlayerAmt">Player amt.</param>
	public static void SetWeapon(PlayerProperties ppts, ref GameObject WuQi, Animator PlayerAmt)
	{
		// The old weapon is destroyed even when the new WeaponID is "-1", so "-1" leaves the hand
		// empty.
		if (WuQi != null)
		{
			UnityEngine.Object.Destroy(WuQi);
		}
		// Local offset, rotation and scale used for the weapon relative to the right-hand bone;
		// None and unlisted heroes keep zero offset and zero scale.
		Vector3 v = Vector3.zero;
		Quaternion q = Quaternion.identity;
		Vector3 vs = Vector3.zero;
		switch (ppts.playerHero)
		{
		case PlayerHero.None:
			break;
		case PlayerHero.wangdongcheng:
			v = new Vector3(-0.194f, 0.108f, -0.787f);
			q = Quaternion.Euler(new Vector3(-70.44196f, 88.31641f, 99.33856f));
			vs = new Vector3(1f, 1f, 1f);
			break;
		case PlayerHero.yanyikuan:
			v = new Vector3(-0.145f, 0.08f, -0.145f);
			q = Quaternion.Euler(new Vector3(-70.44196f, 88.31641f, 99.33856f));
			vs = new Vector3(1f, 1f, 1f);
			break;
		case PlayerHero.wangtao:
			v = new Vector3(-0.188f, 0.09f, -0.506f);
			q = Quaternion.Euler(new Vector3(14.62493f, -83.68857f, -93.21826f));
			vs = new Vector3(1f, 1f, 1f);
			break;
		case PlayerHero.chenxiaodong:
			v = new Vector3(0.004010204f, 0.05998502f, -1.019905f);
			q = Quaternion.Euler(new Vector3(70.23731f, 84.14509f, 90f));
			vs = new Vector3(1f, 1f, 1f);
			break;
		case PlayerHero.heyi:
			v = new Vector3(-0.145f, 0.08f, -0.145f);
			q = Quaternion.Euler(new Vector3(-70.44196f, 88.31641f, 99.33856f));
			vs = new Vector3(1f, 1f, 1f);
			break;
		case PlayerHero.tangzhenye:
			v = new Vector3(0.004010204f, 0.05998502f, -1.019905f);
			q = Quaternion.Euler(new Vector3(70.23731f, 84.14509f, 90f));
			vs = new Vector3(1f, 1f, 1f);
			break;
		default:
			break;
		}
		if (ppts.WeaponID != "-1")
		{
			// Resource path is the hero's enum value minus one followed by WeaponID; a hero whose
			// enum value is 3 with WeaponID "2" loads "WuQi/Weapon22".
			WuQi = (GameObject)Instantiate(Resources.Load("WuQi/Weapon" + ((int)ppts.playerHero - 1) + ppts.WeaponID));
			// GetBoneTransform needs a humanoid Animator; the local values below are set after
			// parenting so they are relative to the hand.
			WuQi.transform.parent = PlayerAmt.GetBoneTransform(HumanBodyBones.RightHand);
			WuQi.transform.localPosition = v;
			WuQi.transform.localRotation = q;
			WuQi.transform.localScale = vs;
		}
	}
	
	/// <summary>
	/// 添加模型。
	/// </summary>
	/// <param name="ppts">Ppts.</param>
	/// <param name="PlayerObject">Player object.</param>
	/// <param name="WuQi">Wu qi.</param>
	/// <param name="yan">Yan.</param>
	/// <param name="PlayerAmt">Player amt.</param>
	public static GameObject AddHeroObject(PlayerProperties ppts, GameObject PlayerObject, ref GameObject WuQi, ref Material yan, Animator PlayerAmt, UILabel HeroName)
	{
		if (WuQi != null)
		{
			UnityEngine.Object.Destroy(WuQi);
		}
		switch (ppts.playerHero)
		{
		// None gives null with the old weapon already destroyed and no body added.
		case PlayerHero.None:
			return null;
		case PlayerHero.wangdongcheng:
			SetWeapon(ppts, ref WuQi, PlayerAmt);
			if (HeroName != null)
			{
				HeroName.text = "汪大东";
			}
			AddObject(PlayerObject, "XL_wangdongcheng", "XL_wangdongchengObject");
			// Find only sees active objects, so the body must be found before the player object is
			// deactivated below.
			GameObject WangDongCheng = GameObject.Find("XL_wangdongchengObject");
			// Renderer.materials gives instances owned by this renderer, so changes made through
			// yan affect only this body.
			yan = GameObject.Find("XL_wangdongchengObject").renderer.materials[1];
			// The player object goes inactive with its new body; the caller's Update activates it
			// again on the next frame and restarts its stand or run animation.
			PlayerObject.SetActive(false);
			return WangDongCheng;
		case PlayerHero.heyi:
			SetWeapon(ppts, ref WuQi, PlayerAmt);
			if (HeroName != null)
			{
				HeroName.text = "驸马爷";
			}
			AddObject(PlayerObject, "XL_heyi", "XL_heyiObject");
			GameObject heyi = GameObject.Find("XL_heyiObject");
			yan = GameObject.Find("XL_heyiObject").renderer.materials[1];
			PlayerObject.SetActive(false);
			return heyi;
		case PlayerHero.wangtao:
			SetWeapon(ppts, ref WuQi, PlayerAmt);
			if (HeroName != null)
			{
				HeroName.text = "Henry";
			}
			AddObject(PlayerObject, "XL_wangtao", "XL_wangtaoObject");
			GameObject wangtao = GameObject.Find("XL_wangtaoObject");
			yan = GameObject.Find("XL_wangtaoObject").renderer.materials[1];
			PlayerObject.SetActive(false);
			return wangtao;
		case PlayerHero.yanyikuan:
			SetWeapon(ppts, ref WuQi, PlayerAmt);
			if (HeroName != null)
			{
				HeroName.text = "驸马爷";
			}
			AddObject(PlayerObject, "XL_yanyikuan", "XL_yanyikuanObject");
			GameObject yanyikuan = GameObject.Find("XL_yanyikuanObject");
			yan = GameObject.Find("XL_yanyikuanObject").renderer.materials[1];
			PlayerObject.SetActive(false);
			return yanyikuan;
		case PlayerHero.chenxiaodong:
			SetWeapon(ppts, ref WuQi, PlayerAmt);
			if (HeroName != null)
			{
				HeroName.text = "东东";
			}
			AddObject(PlayerObject, "XL_chenxiaodong", "XL_chenxiaodongObject");
			GameObject chenxiaodong = GameObject.Find("XL_chenxiaodongObject");
			yan = GameObject.Find("XL_chenxiaodongObject").renderer.materials[1];
			
			PlayerObject.SetActive(false);
			return chenxiaodong;
		case PlayerHero.tangzhenye:
			SetWeapon(ppts, ref WuQi, PlayerAmt);
			if (HeroName != null)
			{
				HeroName.text = "汤镇业";
			}
			AddObject(PlayerObject, "XL_chenxiaodong", "XL_chenxiaodongObject");
			GameObject tangzhenye = GameObject.Find("XL_chenxiaodongObject");
			yan = GameObject.Find("XL_chenxiaodongObject").renderer.materials[1];
			
			PlayerObject.SetActive(false);
			return tangzhenye;
		default:
			break;
		}
		return null;
	}
	
	public static void AddObject(GameObject PlayerObject, string NamePlayer, string NameObject)
	{
		// The instantiated prefab is only a carrier; the body inside it is looked up by name and
		// found anywhere in the scene.
		GameObject prefab = (GameObject)Instantiate(Resources.Load("Player/" + NamePlayer));
		GameObject body = GameObject.Find(NameObject);
		List<Transform> bones = new List<Transform>();
		
		GameObject Bip001 = null;
		// Iterating a Transform visits only its direct children, so Bip001 must be a direct child
		// of the player object.
		foreach(Transform t in PlayerObject.GetComponentInChildren<Transform>())  
		{
			if (t.gameObject.name == "Bip001")
			{
				Bip001 = t.gameObject;
				break;
			}
		}

		// Includes Bip001 itself and every descendant bone.
		Transform[] skeleton = Bip001.GetComponentsInChildren<Transform>();
		
		List<string> boneNames = new List<string>();
		SkinnedMeshRenderer smrHero = body.GetComponent<SkinnedMeshRenderer>();
		foreach (Transform tf in smrHero.bones)  
		{
			boneNames.Add(tf.name);
		}
		
		// The new bones array keeps the order of the mesh's own bone list, because skinning
		// matches bones to bind poses by index; a name absent from the skeleton drops that entry
		// and shifts the ones after it.
		foreach (string s in boneNames)  
		{
			foreach (Transform t in skeleton) 
			{
				if (s == t.name)
				{
					bones.Add(t);
					break;
				}
			}
		}
		
		smrHero.bones = bones.ToArray();
		
		// The body is moved under the player before the prefab root is destroyed, so it survives
		// Destroy(prefab).
		body.transform.parent = PlayerObject.transform;
		// Zeroing the local position puts the body at the player's origin.
		body.transform.localPosition = new Vector3(0, 0, 0);
		Destroy(prefab);
	}
}
