using System;
using UnityEngine;
using Xunit;

public class ServerJobTests
{
    // Infra clock: TimeGetter gets the time from the server and keeps it in milliseconds.
    [Fact]
    public void TimeGetterGetsTheServersTime()
    {
        TestGame.Fresh();
        TestGame.Server();
        new GameObject("TimeGetter").AddComponent<TimeGetter>();

        Assert.True(TestGame.Until(() => TimeGetter.Instance.Time != -1));
        Assert.InRange(TimeGetter.Instance.Time, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() - 5000, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 5000);
    }

    // With no server both time servers fail: the time stays -1, which blocks the timed features.
    [Fact]
    public void WithoutTheServerTheTimeStaysUnknown()
    {
        TestGame.Fresh();
        new GameObject("TimeGetter").AddComponent<TimeGetter>();

        TestGame.Until(() => TimeGetter.Instance.Time != -1, 30);
        Assert.Equal(-1, TimeGetter.Instance.Time);
        Assert.Equal(0, Engine.ExceptionCount);
    }
}
