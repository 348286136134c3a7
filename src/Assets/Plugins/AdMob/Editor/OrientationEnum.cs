/// <summary>
/// Ad orientation.
/// </summary>
public enum AdOrientation {
    /// <summary>
    /// HORIZONTAL is zero and is therefore this enum's default value.
    /// </summary>
    HORIZONTAL,
    VERTICAL
}
