/// <summary>
/// Holds a quest record of four integers; ToString prints Item_ID under a second ID label.
/// </summary>
public class QuestDataDefine
{
    public int ID;
    public int Item_ID;
    public int QuestLength;
    public int QuestTimes;
    public override string ToString()
    {
        return string.Format("ID: {0},ID: {1}, QuestLength: {2}, QuestTimes: {3}",
            this.ID,
            this.Item_ID,
            this.QuestLength,
            this.QuestTimes);  
    }
}
