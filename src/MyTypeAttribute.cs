using System;

/// <summary>
/// Attribute carrying one integer, the fixed size of an array field that DataParse reads; it
/// stays writable through Length after construction.
/// </summary>
public class MyTypeAttribute : Attribute
{
    protected int m_length;
    
    public MyTypeAttribute(int length)
    {
        m_length = length;
    }

    public int Length
    {
        get { return m_length; }
        set { m_length = value; }
    }
}
