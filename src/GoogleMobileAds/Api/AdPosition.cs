namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Contains enumerated type of standard banner positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit numbers keep each position's integer value fixed if members get reordered.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
        Center = 6
    }
}
