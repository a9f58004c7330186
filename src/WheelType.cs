/// <summary>
/// Tells front from rear for wheels, using the two values FORWARD and BACK.
/// </summary>
public enum WheelType
{
    FORWARD,
    BACK
}
