public enum CircularCoordinates {
  /// <summary>
  /// Values name the plane used by circular coordinates.
  /// </summary>
  XY = 0,
  XZ = 1,
  YZ = 2,
}
