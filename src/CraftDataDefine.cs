/// <summary>
/// Holds one craft record: ids, item and material text, level and limit values, integer fields such
/// as Placable, Eatable and IsRug, description and effect text, size and offset text, and a double
/// Zoom. ToString writes the fields on one line in declaration order.
/// </summary>
public class CraftDataDefine
{
    public int ID;
    public int Item_ID;
    public string Item;
    public string Materials;
    public int PlayerLevel;
    public int Limit;
    public int Placable;
    public int Eatable;
    public int HasTabletop;
    public int CanPlace;
    public int WallDecor;
    public int IsRug;
    public string Description;
    public string Effect;
    public string HorizontalSize;
    public string TableSize;
    public string Offsets;
    public double Zoom;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1} Item: {2}, Materials: {3},PlayerLevel: {4},Limit: {5},Placable: {6},Eatable: {7},HasTabletop: {8},CanPlace: {9},WallDecor: {10},IsRug: {11},Description: {12},Effect: {13},HorizontalSize: {14},TableSize: {15},Offsets: {16},Offsets: {17}",
            this.ID,this.Item_ID, this.Item, this.Materials, this.PlayerLevel, this.Limit, this.Placable, this.Eatable, this.HasTabletop, this.CanPlace, this.WallDecor, this.IsRug, this.Description, this.Effect, this.HorizontalSize, this.TableSize, this.Offsets, this.Zoom);
    }  
}
