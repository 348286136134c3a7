/// <summary>
/// Enum representing various ad sizes.
/// </summary>
public enum AdSize {
    /// <summary>
    /// Values follow declaration order: BANNER is zero and SMART_BANNER is four.
    /// </summary>
    BANNER,
    IAB_MRECT,
    IAB_BANNER,
    IAB_LEADERBOARD,
    SMART_BANNER
}
