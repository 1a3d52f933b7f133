// Stands in for Anti-Cheat Toolkit's detectors namespace, which ZhuangBei imports though no script calls a detector.
namespace CodeStage.AntiCheat.Detectors
{
    public static class ObscuredCheatingDetector
    {
    }
}
