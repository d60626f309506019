/// <summary>
/// Profile image sizes large, normal, small and square, with values 0 to 3.
/// </summary>
public enum FacebookProfileImageSize {
  large = 0,
  normal = 1,
  small = 2,
  square = 3,
}
