/*
 * Tints a UI element's mesh with a two-colour gradient. ModifyMesh first scans the vertex stream
 * for the element's extent along the chosen axis, then rewrites each vertex colour by
 * interpolating from EndColor at the low edge to StartColor at the high edge, shifted by Offset.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using System;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
	public enum Type
	{
		Vertical,
		Horizontal
	}
	
	
	[SerializeField]
	public Type GradientType;
	[SerializeField]
	private Color32 StartColor = Color.white;
	[SerializeField]
	private Color32 EndColor = Color.black;
	
	[SerializeField]
	[Range(-1.5f,1.5f)]
	public float Offset = 0;
	
	
	
	public override void ModifyMesh(VertexHelper helper)
	{
		// Leaving early when disabled or empty also keeps vertexList[0] below from being read on
		// an empty stream.
		if (!this.IsActive() || helper.currentVertCount == 0)
		{
			return;
		}
		
		
		List<UIVertex> vertexList = new List<UIVertex>();
		helper.GetUIVertexStream(vertexList);
		
		int count = vertexList.Count;
		switch (GradientType)
		{
		case Type.Vertical:
			float bottomY = vertexList[0].position.y;
			float topY = vertexList[0].position.y;
			float y = 0;

			// Index 0 already seeded both bounds, so the scan stops at 1.
			for (int i = count - 1; i >= 1; --i)
			{	
				y = vertexList[i].position.y;
				if (y > topY)
				{
					topY = y;
				}
				else if (y < bottomY)
				{
					bottomY = y;
				}
			}
			
			float uiElementHeight = 1 / (topY - bottomY);
			UIVertex uivertex;
			uivertex = new UIVertex();
			for (int i = 0; i < helper.currentVertCount; ++i)
			{
				helper.PopulateUIVertex(ref uivertex, i);
				// Color32.Lerp clamps t to 0..1. Example: bottomY 0, topY 100, Offset 0.25, a
				// vertex at y 50 gets t = 0.5 - 0.25 = 0.25; anything at or below y 25 gets pure
				// EndColor.
				uivertex.color = Color32.Lerp(EndColor, StartColor, (((uivertex.position.y - bottomY) * uiElementHeight) - Offset));
				helper.SetUIVertex(uivertex, i);
			}
			break;
		case Type.Horizontal:
			float leftX = vertexList[0].position.x;
			float rightX = vertexList[0].position.x;
			float x = 0;
			for (int i = count - 1; i >= 1; --i)
			{	
				x = vertexList[i].position.x;
				if (x > rightX)
				{
					rightX = x;
				}
				else if (x < leftX)
				{
					leftX = x;
				}
			}
			
			float uiElementWidth = 1 / (rightX - leftX);
			UIVertex uiVertex;
			uiVertex = new UIVertex();
			for (int i = 0; i < helper.currentVertCount; ++i)
			{
				helper.PopulateUIVertex(ref uiVertex, i);
				// Same mapping as the vertical case, measured along x from leftX.
				uiVertex.color = Color32.Lerp(EndColor, StartColor, (((uiVertex.position.x - leftX) * uiElementWidth) - Offset));
				helper.SetUIVertex(uiVertex, i);
			}
			break;
		}
	}
}
