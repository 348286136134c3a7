/// <summary>
/// Languages the menu can load, chosen in MainMenu by the stored index 0 to 2.
/// </summary>
public enum Language
{
   English,
   Russian,
   Ukraine

}
