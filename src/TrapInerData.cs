/// <summary>
/// One entry of TrapData.vals.
/// </summary>
public class TrapInerData
{
}
