/// <summary>
/// A float value paired with a settable maximum, both read-write.
/// </summary>
public interface IStat
{
    float Value { get; set; }
    float MaxValue { get; set; }
}
