/*
 * Holds one shared SpawnPoolsDict instance, reachable through PoolManager.Pools.
 */
namespace Engine
{
    /// <summary>
    /// 初始化池管理器
    /// </summary>
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }
}
