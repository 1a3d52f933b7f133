using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineJobTests
{
    // The gem cave's NPC, as the scene holds it: its lines, its wait range and the cave's speech box.
    static (BaoShiNPCClass npc, Text text) GemCave()
    {
        TestGame.Fresh();
        var box = new GameObject("DuiBai").AddComponent<BaoShiDuiBaiClass>();
        box.duiBaiAnimator = box.gameObject.AddComponent<Animator>();
        box.touXiangImage = new GameObject("TouXiang").AddComponent<Image>();
        box.duiBaiText = new GameObject("Text").AddComponent<Text>();
        box.duiBaiKuangImage = new GameObject("Kuang").AddComponent<Image>();
        box.duiBaiLeiXing = new[] { new Sprite(), new Sprite() };
        var go = new GameObject("NPC");
        go.SetActive(false);
        var npc = go.AddComponent<BaoShiNPCClass>();
        npc.touXiangSprite = new Sprite();
        npc.NPCName = "KuangGong";
        npc.duiBaiNeiRong = new[] { "A", "B" };
        npc.fangXiang = FangXiang.right;
        npc.dengDaiTimeMinMax = new[] { 1f, 2f };
        npc.baoShiDuiBaiClass = box;
        go.SetActive(true);
        return (npc, box.duiBaiText);
    }

    // Frames run until the NPC speaks (at most n); how many it took.
    static int FramesUntilLine(Text text, int n)
    {
        for (int i = 1; i <= n; i++)
        {
            Engine.Frame();
            if (text.text != "") return i;
        }
        return -1;
    }

    [Fact]
    public void GemCaveNpcSpeaksOnlyAfterItsRandomWaitAndAgainAfterTheNext()
    {
        var (_, text) = GemCave();

        // The wait is 1 to 2 seconds: nothing before 1 s (30 frames), a line by 2 s.
        int first = FramesUntilLine(text, 61);
        Assert.InRange(first, 30, 61);
        Assert.Contains(text.text, new[] { "KuangGong:\nA", "KuangGong:\nB" });

        text.text = "";
        int second = FramesUntilLine(text, 61);
        Assert.InRange(second, 30, 61);
        Assert.Equal(0, Engine.ExceptionCount);
    }
}
