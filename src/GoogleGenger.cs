/// <summary>
/// Female is 0, so an unset value means Female, not Unknown.
/// </summary>
public enum GoogleGenger {
  Unknown = 2,
  Male = 1,
  Female = 0,
}
