/// <summary>
/// Holds a stats record of two integer ids and two text fields, all printed on one line by
/// ToString.
/// </summary>
public class StatsDataDefine
{
    public int ID;
    public int Item_ID;
    public string Stats;
    public string StatsDescr;
    public override string ToString()
    {
        return string.Format("ID: {0},ID: {1}, Stats: {2}, StatsDescr: {3}",
            this.ID,
            this.Item_ID,
            this.Stats,
            this.StatsDescr);  
    }
}
