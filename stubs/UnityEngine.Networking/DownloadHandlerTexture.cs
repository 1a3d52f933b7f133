// Stands in for the Unity engine's web layer: DownloadHandlerTexture (the reply becomes a blank Texture2D; no pixels are decoded).
namespace UnityEngine.Networking
{
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D tex;
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture => data == null ? null : tex ??= new Texture2D(1, 1);
    }
}
