/// <summary>
/// Represents mockup ad styles.
/// </summary>
public enum AdMockupStyle {
    /// <summary>
    /// DARK is zero and is therefore this enum's default value.
    /// </summary>
    DARK,
    LIGHT
}
