/// <summary>
/// Numeric values are kept explicit and must not be renumbered.
/// </summary>
public enum AndroidDialogResult {
  YES = 0,
  NO = 1,
  RATED = 2,
  REMIND = 3,
  DECLINED = 4,
  CLOSED = 5,
}
