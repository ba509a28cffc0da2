/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace GangstaDotNet {
public class GangstaBindings {
  public GangstaBindings() {
  }
}
}
