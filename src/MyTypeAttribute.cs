using System;

/// <summary>
/// Attribute carrying one integer, which stays writable through Pet after construction.
/// </summary>
public class MyTypeAttribute : Attribute
{
    protected int m_thePet;
    
    public MyTypeAttribute(int pet)
    {
        m_thePet = pet;
    }

    public int Pet
    {
        get { return m_thePet; }
        set { m_thePet = value; }
    }
}
