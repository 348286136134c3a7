/// <summary>
/// Enum for vertical positioning.
/// </summary>
public enum AdVerticalPosition {
    /// <summary>
    /// CENTER_VERTICAL is zero and is therefore this enum's default value.
    /// </summary>
    CENTER_VERTICAL,
    TOP,
    BOTTOM
}
