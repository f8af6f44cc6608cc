using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game at a time: resets the stand-in world and the game's static state, points the save at
/// a folder (a new temporary one unless given), starts the first scene through the host's own
/// code and drives it with the host's commands.
/// </summary>
public class GameFixture : IDisposable
{
	public readonly string Save;
	readonly bool m_temp;
	readonly Commands m_commands = new Commands();

	public GameFixture() : this(null) { }

	public GameFixture(string save)
	{
		m_temp = save == null;
		Save = save ?? Path.Combine(Path.GetTempPath(), "runner-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Save);
		Reset();
		Program.Start(Save);
	}

	/// <summary>
	/// Starts on a new save, quits, sets the save's elements under 玩家属性 (XPath, text pairs) and starts
	/// again on it. Disposing it deletes the save.
	/// </summary>
	public static GameFixture Edited(params string[] save)
	{
		GameFixture g = new GameFixture();
		try
		{
			g.Run("wait 2", "quit");
			XmlDocument xml = g.Xml();
			for (int i = 0; i < save.Length; i += 2) xml.SelectSingleNode("玩家属性/" + save[i]).InnerText = save[i + 1];
			xml.Save(Path.Combine(g.Save, "Player.xml"));
			Reset();
			Program.Start(g.Save);
			return g;
		}
		catch { g.Dispose(); throw; }
	}

	/// <summary>Runs the commands in order and returns what they printed.</summary>
	public string Run(params string[] lines)
	{
		string output = "";
		foreach (string line in lines) output += m_commands.Run(line);
		return output;
	}

	public XmlDocument Xml()
	{
		XmlDocument xml = new XmlDocument();
		xml.Load(Path.Combine(Save, "Player.xml"));
		return xml;
	}

	/// <summary>The text of the save's element directly under 玩家属性.</summary>
	public string Saved(string element)
	{
		return Xml().SelectSingleNode("玩家属性/" + element).InnerText;
	}

	/// <summary>
	/// Empties the world, the phone's answers, every static field of the game (back to its
	/// initializer) and every Singleton&lt;T&gt; instance.
	/// </summary>
	public static void Reset()
	{
		Engine.Reset();
		PhoneActivity.NextPayAnswer = null;
		PhoneActivity.SoundOn = true;
		BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach (Type t in typeof(PlayerProperties).Assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition || t.Name.Contains("<")) continue;
			bool any = false;
			foreach (FieldInfo f in t.GetFields(all))
			{
				if (f.IsLiteral || f.IsInitOnly) continue;
				f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				any = true;
			}
			if (any && t.TypeInitializer != null) Rerun(t.TypeInitializer); // Invoke would not run it twice
			if (t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
				typeof(Singleton<>).MakeGenericType(t).GetField("ms_singleton", all).SetValue(null, null);
		}
	}

	/// <summary>Runs a class constructor again (reflection's Invoke only runs it once).</summary>
	static void Rerun(ConstructorInfo cctor)
	{
		DynamicMethod dm = new DynamicMethod("cctor", null, Type.EmptyTypes, typeof(GameFixture).Module, true);
		ILGenerator il = dm.GetILGenerator();
		il.Emit(OpCodes.Call, cctor);
		il.Emit(OpCodes.Ret);
		dm.Invoke(null, null);
	}

	public void Dispose()
	{
		Engine.Reset();
		if (m_temp) Directory.Delete(Save, true);
	}
}
