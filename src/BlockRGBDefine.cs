/// <summary>
/// Holds an integer ID with R, G and B values, and ToString prints all four on one line.
/// </summary>
public class BlockRGBDefine
{
    public int ID;
    public int R;
    public int G;
    public int B;

    public override string ToString()
    {
        return string.Format("ID: {0},R: {1} G: {2}, B: {3},",  
            this.ID,  
            this.R,
            this.G,  
            this.B);  
    }
}
