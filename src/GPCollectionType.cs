public enum GPCollectionType {
  /// <summary>
  /// FRIENDS is 0 and GLOBAL is 1.
  /// </summary>
  GLOBAL = 1,
  FRIENDS = 0,
}
