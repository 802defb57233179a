/// <summary>
/// 砖块死亡特效的对象池，按怪物id存放
/// </summary>
public class Pools : ObjectPool<Pools, int>
{
}
