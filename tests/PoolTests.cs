/*
 * Checks the two pools: GameObjectPools keyed by string and Pools keyed by int. MyDestory
 * deactivates an object and keeps it. The next CreateObject under the same key reactivates it at
 * the new position and rotation. A delayed return follows game time.
 */
using UnityEngine;
using Xunit;

public class PoolTests : EngineTest
{
    readonly GameObject prefab = Host.Asset(() => new GameObject("Effect"));

    [Fact]
    public void AReturnedObjectIsReusedUnderItsKeyOnly()
    {
        GameObjectPools pools = GameObjectPools.instance;
        GameObject first = pools.CreateObject("spark", prefab, Vector3.zero, Quaternion.identity);
        GameObject second = pools.CreateObject("spark", prefab, Vector3.zero, Quaternion.identity);
        Assert.NotSame(first, second);

        pools.MyDestory(first);
        Assert.False(first.activeSelf);
        // A different key builds a new object even though one is free under another key.
        Assert.NotSame(first, pools.CreateObject("smoke", prefab, Vector3.zero, Quaternion.identity));

        GameObject reused = pools.CreateObject("spark", prefab, new Vector3(1, 0, -2), Quaternion.Euler(0, 90, 0));
        Assert.Same(first, reused);
        Assert.True(reused.activeSelf);
        Assert.Equal(new Vector3(1, 0, -2), reused.transform.position);
        Assert.Equal(90, reused.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void ADelayedReturnWaitsForGameTime()
    {
        GameObject go = Pools.instance.CreateObject(17, prefab, Vector3.zero, Quaternion.identity);
        Pools.instance.MyDestory(go, 0.5f);
        Host.Run(0.4f);
        Assert.True(go.activeSelf);
        // With a 0.5 s delay the object is still active at 0.4 s and back in the pool by 0.6 s.
        Host.Run(0.2f);
        Assert.False(go.activeSelf);
        Assert.Same(go, Pools.instance.CreateObject(17, prefab, Vector3.zero, Quaternion.identity));
    }
}
