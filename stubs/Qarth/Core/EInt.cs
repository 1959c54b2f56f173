// Stand-in for Qarth's EInt/EFloat (not the real framework): plain value holders, no encoding.
public struct EInt
{
    private int m_Value;

    public static explicit operator EInt(int value)
    {
        EInt result;
        result.m_Value = value;
        return result;
    }

    public static explicit operator int(EInt value)
    {
        return value.m_Value;
    }
}

public struct EFloat
{
    private float m_Value;

    public static explicit operator EFloat(float value)
    {
        EFloat result;
        result.m_Value = value;
        return result;
    }

    public static explicit operator float(EFloat value)
    {
        return value.m_Value;
    }
}
