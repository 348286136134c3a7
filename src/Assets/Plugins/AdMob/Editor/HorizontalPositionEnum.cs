/// <summary>
/// Enum for horizontal positioning.
/// </summary>
public enum AdHorizontalPosition {
    /// <summary>
    /// CENTER_HORIZONTAL is zero and is therefore this enum's default value.
    /// </summary>
    CENTER_HORIZONTAL,
    LEFT,
    RIGHT
}
