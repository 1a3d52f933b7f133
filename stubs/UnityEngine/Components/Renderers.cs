// Stands in for the Unity engine: Renderer and LineRenderer, keeping what is set (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public class LineRenderer : Renderer
    {
        public float startWidth { get; private set; }
        public float endWidth { get; private set; }
        Vector3[] positions = new Vector3[0];
        internal override void OnCopied() { base.OnCopied(); positions = (Vector3[])positions.Clone(); }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) => System.Array.Resize(ref positions, count);
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }
}
