/// <summary>
/// GLOBAL is 1 and FRIENDS is 0, so an unset value means FRIENDS.
/// </summary>
public enum GPCollectionType {
  GLOBAL = 1,
  FRIENDS = 0,
}
