/*
 * Holds one material record with ids, name text, integer type, location, weight, level, price and
 * value fields, a description and a time value, and prints them on one line.
 */
using System;

public class MaterialsDataDefine
{
    public int ID;
    public int Item_ID;
    public string Materials;
    public int Type;
    public int Location;
    public int Obtain_Weight;
    public int Require_Level;
    public int Price;
    public int Value;
    public string Description;
    public int time;

    public override string ToString()
    {
        // ID and Item_ID both print under an ID label.
        return string.Format("ID: {0},ID: {1}, Materials: {2},Type: {3},Location: {4}, Obtain_Weight: {5}, Require_Level: {6},Price: {7},Value: {8},Description: {9},Time: {10}",
            this.ID,
            this.Item_ID,
            this.Materials,
            this.Type,
            this.Location,
            this.Obtain_Weight,
            this.Require_Level,  
            this.Price,  
            this.Value,  
            this.Description,
            this.time);  
    }
}
