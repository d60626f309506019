/// <summary>
/// Names the three coordinate planes XY, XZ and YZ, with values 0 to 2.
/// </summary>
public enum CircularCoordinates {
  XY = 0,
  XZ = 1,
  YZ = 2,
}
