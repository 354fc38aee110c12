/// <summary>
/// Holds one static helper that returns its integer argument unchanged, with no side effects.
/// </summary>
internal sealed class Module {
  public static int Identity(int value) {
    return value;
  }
}
