namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Ad positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Ad positioned at the top-left corner of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Ad positioned at the top-right corner of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Ad positioned at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Ad positioned at the bottom-right corner of the screen.
        /// </summary>
        BottomRight,
    }
}
