namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Numeric values are fixed. Top and Bottom are described for portrait only, while the others
    /// apply in both orientations.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The top of the screen in portrait mode.
        /// </summary>
        Top = 0,

        /// <summary>
        /// The bottom of the screen in portrait mode.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// The top left of the screen in both, portrait and landscape mode.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// The top right of the screen in both, portrait and landscape mode.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// The bottom left of the screen in both, portrait and landscape mode.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// The bottom right of the screen in both, portrait and landscape mode.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// The center of the screen in both, portrait and landscape mode.
        /// </summary>
        Center = 6
    }
}
