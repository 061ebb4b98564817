// Stand-in for the Unity engine, not the engine: cameras, colliders, renderers, UI text, attributes
// and key codes, holding what the game sets on them; nothing is drawn.
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect = 16 / 9f;
	}

	// A box of a set size centred on its transform.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);

		public Bounds bounds {
			get {
				Vector3 half = new Vector3(size.x / 2, size.y / 2, 0);
				return new Bounds { min = transform.position - half, max = transform.position + half };
			}
		}
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Behaviour {
		public Material material = new Material();
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class LineRenderer : Renderer {
		Vector3[] positions = new Vector3[2];

		// Nothing is drawn, so the width is not kept.
		public void SetWidth(float start, float end) {
		}

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return positions[index];
		}
	}

	public class HideInInspector : Attribute {
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) { }
	}

	public enum KeyCode {
		None, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow,
		W, A, S, D, E, F, Z, X, C, V, Alpha1, Alpha2, Alpha3, Alpha4, Return
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
