// Stand-in for Unity's UI: UIBehaviour, Graphic (colour and its alpha fade), Text, Image, and the mesh
// effect types (UIVertex, VertexHelper, BaseMeshEffect). Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }
}

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.UI
{
    using EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;

        /// <summary>The alpha the fade has reached, which the renderer multiplies the colour by.</summary>
        public float alpha { get; private set; } = 1f;

        float fadeFrom = 1f;
        float fadeTo = 1f;
        float fadeDuration;
        float fadeElapsed;
        bool fadeUnscaled;

        /// <summary>
        /// Unity fades the CanvasRenderer's alpha and leaves color alone; here the fade lives in
        /// this Graphic's own alpha and is stepped by its Update.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = this.alpha;
            fadeTo = alpha;
            fadeDuration = duration;
            fadeElapsed = 0f;
            fadeUnscaled = ignoreTimeScale;
            if (duration <= 0f)
            {
                this.alpha = alpha;
            }
        }

        void Update()
        {
            if (alpha != fadeTo)
            {
                fadeElapsed += fadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                alpha = Mathf.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeDuration);
            }
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic { }

    /// <summary>
    /// Unity's VertexHelper also holds UVs, normals and tangents and can fill a Mesh, whereas this
    /// one keeps only positions, colours and triangle indices.
    /// </summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public int currentVertCount => vertices.Count;

        public void AddVert(UIVertex v) => vertices.Add(v);

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            indices.Add(idx0);
            indices.Add(idx1);
            indices.Add(idx2);
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;

        /// <summary>One vertex per triangle corner.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices)
            {
                stream.Add(vertices[i]);
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }
}
