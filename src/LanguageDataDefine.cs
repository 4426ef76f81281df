/*
 * Data row pairing a language name with an Identifier under an ID and Item_ID; ToString prints all
 * four.
 */
using UnityEngine;

public class LanguageDataDefine
{
	public int ID;
	public int Item_ID;
	public string Language;
	public string Identifier;
    public override string ToString()
    {
        return string.Format("ID: {0},Item_ID: {1},Language: {2},Identifier: {3}", ID, Item_ID, Language, Identifier);
    }
}
