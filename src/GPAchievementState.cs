public enum GPAchievementState {
  /// <summary>
  /// Explicit values; do not reorder.
  /// </summary>
  STATE_UNLOCKED = 0,
  STATE_REVEALED = 1,
  STATE_HIDDEN = 2,
}
