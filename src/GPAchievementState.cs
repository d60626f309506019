/// <summary>
/// Achievement states unlocked, revealed and hidden, with values 0, 1 and 2.
/// </summary>
public enum GPAchievementState {
  STATE_UNLOCKED = 0,
  STATE_REVEALED = 1,
  STATE_HIDDEN = 2,
}
