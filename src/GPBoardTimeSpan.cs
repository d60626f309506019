/// <summary>
/// Time spans are declared longest first, but TODAY is 0 and ALL_TIME is 2.
/// </summary>
public enum GPBoardTimeSpan {
  ALL_TIME = 2,
  WEEK = 1,
  TODAY = 0,
}
