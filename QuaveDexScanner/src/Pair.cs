/// <summary>
/// Holds two mutable values of independent types behind get and set methods. The constructor goes
/// through the setters, and ToString shows only the first value.
/// </summary>
internal sealed class Pair<T0, T1>
{
    private T0 first;
    private T1 second;

    public Pair(T0 firstValue, T1 secondValue)
    {
        SetFirst(firstValue);
        SetSecond(secondValue);
    }

    public T0 GetFirst()
    {
        return first;
    }

    public void SetFirst(T0 value)
    {
        first = value;
    }

    public T1 GetSecond()
    {
        return second;
    }

    public void SetSecond(T1 value)
    {
        second = value;
    }

    public override string ToString()
    {
        return first.ToString();
    }
}
