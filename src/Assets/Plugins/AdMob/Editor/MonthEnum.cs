/// <summary>
/// Locale-independent months of the year.
/// </summary>
public enum AdMonth {
    /// <summary>
    /// JANUARY is zero, so values run 0 to 11, not 1 to 12.
    /// </summary>
    JANUARY,
    FEBRUARY,
    MARCH,
    APRIL,
    MAY,
    JUNE,
    JULY,
    AUGUST,
    SEPTEMBER,
    OCTOBER,
    NOVEMBER,
    DECEMBER
}
