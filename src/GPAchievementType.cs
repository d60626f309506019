/// <summary>
/// Two achievement kinds: standard has the value 0 and incremental the value 1.
/// </summary>
public enum GPAchievementType {
  TYPE_STANDARD = 0,
  TYPE_INCREMENTAL = 1,
}
