/*
 * Mesh effect that spreads the letters of a sibling Text component apart by moving each glyph's
 * six vertices sideways. ModifyMesh copies the vertex stream, ModifyVertices shifts it in place,
 * and the mesh is rebuilt from the changed list. Shifts follow the text's horizontal alignment, so
 * centred and right-aligned lines keep their anchor.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Effects/Letter Spacing", 14)]
	public class LetterSpacing : BaseMeshEffect
	{
		[SerializeField]
		private float m_spacing;

		protected LetterSpacing() { }

		public float spacing
		{
			get
			{
				return m_spacing;
			}
			set
			{
				// Setting the same value does nothing; a new value marks the graphic's vertices
				// dirty so the mesh is rebuilt with it.
				if (m_spacing == value)
				{
					return;
				}
				m_spacing = value;
				if (graphic != null)
				{
					graphic.SetVerticesDirty();
				}
			}
		}

		public void ModifyVertices(List<UIVertex> verts)
		{
			if (!IsActive())
			{
				return;
			}

			Text text = GetComponent<Text> ();
			if (text == null) {
				Debug.LogWarning ("LetterSpacing: Missing Text component");
				return;
			}

			string[] lines = text.text.Split ('\n');
			Vector3 pos;
			// Spacing is a percentage of the font size: spacing 10 at fontSize 20 gives 2 units
			// per letter.
			float letterOffset = (spacing * text.fontSize) / 100;
			float alignOffset = 0f;

			switch (text.alignment) {
			case TextAnchor.UpperLeft:
			case TextAnchor.MiddleLeft:
			case TextAnchor.LowerLeft:
				alignOffset = 0.0f;
				break;
			case TextAnchor.UpperCenter:
			case TextAnchor.MiddleCenter:
			case TextAnchor.LowerCenter:
				alignOffset = 0.5f;
				break;
			case TextAnchor.UpperRight:
			case TextAnchor.MiddleRight:
			case TextAnchor.LowerRight:
				alignOffset = 1f;
				break;
			}

			int vertIndex = 0;
			for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++) {
				string line = lines [lineIndex];
				// Pulls the line back by a share of its added width: none for left, half for
				// centre and all of it for right alignment.
				float lineOffset = (line.Length - 1) * letterOffset * alignOffset;
				for (int letterIndex = 0; letterIndex < line.Length; letterIndex++) {
					// Each character takes six consecutive vertices, the two triangles of its quad
					// in the stream.
					int idx1 = vertIndex * 6 + 0;
					int idx2 = vertIndex * 6 + 1;
					int idx3 = vertIndex * 6 + 2;
					int idx4 = vertIndex * 6 + 3;
					int idx5 = vertIndex * 6 + 4;
					int idx6 = vertIndex * 6 + 5;
					if (idx4 > verts.Count - 1) {
						return;
					}

					UIVertex vert1 = verts [idx1];
					UIVertex vert2 = verts [idx2];
					UIVertex vert3 = verts [idx3];
					UIVertex vert4 = verts [idx4];
					UIVertex vert5 = verts [idx5];
					UIVertex vert6 = verts [idx6];

					// Example: centred "abc" with letterOffset 2 gives lineOffset 2, so the
					// letters move by -2, 0 and +2.
					pos = Vector3.right * (letterOffset * letterIndex - lineOffset);

					vert1.position += pos;
					vert2.position += pos;
					vert3.position += pos;
					vert4.position += pos;
					vert5.position += pos;
					vert6.position += pos;

					verts [idx1] = vert1;
					verts [idx2] = vert2;
					verts [idx3] = vert3;
					verts [idx4] = vert4;
					verts [idx5] = vert5;
					verts [idx6] = vert6;

					vertIndex++;
				}
				// Advances one extra quad between lines, for the newline character that Split
				// removed.
				vertIndex++;
			}
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive())
			{
				return;
			}

			List<UIVertex> verts = new List<UIVertex>();
			vh.GetUIVertexStream (verts);
			ModifyVertices (verts);
			vh.Clear ();
			vh.AddUIVertexTriangleStream (verts);
		}
	}
}
