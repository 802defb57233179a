/*
 * Checks ParabolaPath, built from a start, an end, a height and gravity. Sampled positions must
 * peak at the height above the higher end and reach the end after the flight time. With clamping,
 * times outside the flight give the start or the end.
 */
using UnityEngine;
using Xunit;

public class ParabolaPathTests
{
    static readonly Vector3 start = new Vector3(0, 0, 0), end = new Vector3(2, 1, -3);

    [Fact]
    public void ItRisesHeightAboveTheHigherEndAndLandsOnTheEnd()
    {
        var path = new ParabolaPath(start, end, 2, -9.8f);
        // Rising 3 (2 above the end's y = 1) takes sqrt(2·9.8·3)/9.8 s and falling 2 takes
        // sqrt(2·2/9.8) s. Their sum is the flight time.
        float up = Mathf.Sqrt(2 * 9.8f * 3), flight = up / 9.8f + Mathf.Sqrt(2 * 2 / 9.8f);
        float top = float.MinValue;
        for (float t = 0; t < flight; t += 0.001f) top = Mathf.Max(top, path.GetPosition(t).y);
        Assert.Equal(3, top, 3);
        Assert.Equal(start, path.GetPosition(0));
        Assert.True(Vector3.Distance(end, path.GetPosition(flight)) < 1e-4f);
        Assert.True(path.GetPosition(flight + 0.1f).y < end.y);
    }

    [Fact]
    public void ClampedItWaitsAtTheStartAndStaysAtTheEnd()
    {
        var path = new ParabolaPath(start, end, 2, -9.8f) { isClampStartEnd = true };
        Assert.Equal(start, path.GetPosition(-1));
        path.time = 10;
        Assert.Equal(end, path.position);
    }
}
