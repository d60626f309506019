public enum GoogleGenger {
  /// <summary>
  /// Members are listed from the highest value down.
  /// </summary>
  Unknown = 2,
  Male = 1,
  Female = 0,
}
