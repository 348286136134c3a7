/// <summary>
/// Three gender values; UNKNOWN comes first, so it is the default value 0.
/// </summary>
public enum AdGender {
    UNKNOWN,
    MALE,
    FEMALE
}
