// Stand-in for Unity's built-in components and assets: Camera, Animator, colliders, GUIText,
// GUITexture, SpriteRenderer, and blank Texture, Sprite and AnimationClip placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			// Whether the Camera component is enabled is not checked here, unlike Unity, where
			// Camera.main returns only an enabled camera tagged MainCamera.
			get { return Host.Objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera); }
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.ContainsKey(name) && bools[name];
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class AnimationClip : Object { }
}
