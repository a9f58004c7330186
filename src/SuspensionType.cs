/// <summary>
/// Tells front from rear for suspension, using the two values FORWARD and BACK.
/// </summary>
public enum SuspensionType
{
    FORWARD,
    BACK
}
