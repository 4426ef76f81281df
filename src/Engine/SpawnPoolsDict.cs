namespace Engine
{
    /// <summary>
    /// The registry of spawn pools held by PoolManager.Pools. Nothing registers a pool yet.
    /// </summary>
    public class SpawnPoolsDict
    {
    }
}
