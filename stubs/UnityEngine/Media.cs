// Stand-in for Unity's rendering, animation, audio and camera components: they keep state, draw and play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) : this(source.name)
		{
			color = source.color;
			foreach (KeyValuePair<string, Vector2> kv in source.offsets) offsets[kv.Key] = kv.Value;
		}
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		[NonSerialized] bool own;
		// As in Unity, reading materials gives this renderer its own copies.
		public Material[] materials
		{
			get
			{
				// Unity names these per-renderer copies with an "(Instance)" suffix; here they
				// keep the shared material's name.
				if (!own) { sharedMaterials = Array.ConvertAll(sharedMaterials, m => m == null ? null : new Material(m)); own = true; }
				return (Material[])sharedMaterials.Clone();
			}
			set { sharedMaterials = (Material[])value.Clone(); own = true; }
		}
		public Material material { get { Material[] m = materials; return m.Length > 0 ? m[0] : null; } }
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
	}

	public enum HumanBodyBones { Chest = 8, RightHand = 18 }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		internal string state;
		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		/// <summary>
		/// Layer and normalizedTime are ignored here; Unity uses them.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
		/// <summary>
		/// Unity finds the bone through the humanoid avatar's mapping; this stub returns the first
		/// child whose name equals the enum name, such as "Chest".
		/// </summary>
		public Transform GetBoneTransform(HumanBodyBones bone)
		{
			foreach (Transform t in GetComponentsInChildren<Transform>(true)) if (t.name == bone.ToString()) return t;
			return null;
		}
	}

	// A clip plays for one second of scaled time (clips hold no length here).
	public class Animation : Behaviour
	{
		internal string clip;
		float end;
		public bool isPlaying { get { return clip != null && Time.time < end; } }
		public bool IsPlaying(string name) { return isPlaying && clip == name; }
		public bool Play(string animation) { clip = animation; end = Time.time + 1f; return true; }
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { clip = null; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute, loop;
		/// <summary>
		/// Play and Stop do nothing, and isPlaying is always false, unlike Unity.
		/// </summary>
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void Stop() { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
					if (go.tag == "MainCamera" && go.activeInHierarchy)
						foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
				return null;
			}
		}
		float TanHalf { get { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 d = new Vector3((2f * p.x / Screen.width - 1f) * TanHalf * Aspect, (2f * p.y / Screen.height - 1f) * TanHalf, 1f);
			return new Ray(transform.position, transform.rotation * d);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1f) * 0.5f * Screen.width, (l.y / (l.z * TanHalf) + 1f) * 0.5f * Screen.height, l.z);
		}
	}
}
