namespace Jalrono.Net
{
    /// <summary>
    /// The type of a parameter value; it chooses the SetValue/GetValue overload.
    /// </summary>
    public enum EValueType
    {
        None,
        UInt,
        Double,
        String,
        UIntArray,
        DoubleArray,
        StringArray
    }
}
