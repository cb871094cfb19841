// Plain stand-in of Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): only the members the
// game calls. Graphic.SetVerticesDirty rebuilds the mesh at once, six vertices a character of a Text,
// lets each BaseMeshEffect on the object modify it, and keeps it for Host.Mesh to read.
// UnityEngine.UI.LetterSpacing is the game's own (src/UnityEngine/UI) and is not defined here.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public struct UIVertex
	{
		public Vector3 position;
	}

	public class VertexHelper
	{
		readonly List<UIVertex> stream = new List<UIVertex>();
		public void GetUIVertexStream(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(stream); }
		public void Clear() { stream.Clear(); }
		public void AddUIVertexTriangleStream(List<UIVertex> vertices) { stream.AddRange(vertices); }
	}

	public class Graphic : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f);
		internal List<UIVertex> mesh = new List<UIVertex>();

		public void SetVerticesDirty()
		{
			VertexHelper vh = new VertexHelper();
			List<UIVertex> quads = new List<UIVertex>();
			Populate(quads);
			vh.AddUIVertexTriangleStream(quads);
			foreach (BaseMeshEffect effect in gameObject.GetComponents<BaseMeshEffect>()) effect.ModifyMesh(vh);
			vh.GetUIVertexStream(mesh);
		}

		internal virtual void Populate(List<UIVertex> quads) { }
	}

	public class Text : Graphic
	{
		string value = "";
		public int fontSize = 14;
		public TextAnchor alignment;

		public string text
		{
			get { return value; }
			set { this.value = value; if (gameObject is object) SetVerticesDirty(); }
		}

		// One quad a character, newlines included: the character's column and line, a font size each.
		internal override void Populate(List<UIVertex> quads)
		{
			string[] lines = (value ?? "").Split('\n');
			for (int line = 0; line < lines.Length; line++)
				for (int column = 0; column <= lines[line].Length; column++)
				{
					if (column == lines[line].Length && line == lines.Length - 1) break;
					float x = column * fontSize, y = -line * fontSize;
					foreach (var (dx, dy) in new[] { (0, 0), (1, 0), (1, -1), (1, -1), (0, -1), (0, 0) })
						quads.Add(new UIVertex { position = new Vector3(x + dx * fontSize, y + dy * fontSize, 0f) });
				}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public Graphic graphic { get { return GetComponent<Graphic>(); } }
		public bool IsActive() { return enabled && gameObject.activeInHierarchy; }
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
