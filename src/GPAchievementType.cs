public enum GPAchievementType {
  /// <summary>
  /// Explicit values; do not reorder.
  /// </summary>
  TYPE_STANDARD = 0,
  TYPE_INCREMENTAL = 1,
}
