namespace CeguiDotNet {

/// <summary>
/// Which diagonal splits a quad into its two triangles. Passed to native code as int.
/// </summary>
public enum QuadSplitMode {
  TopLeftToBottomRight,
  BottomLeftToTopRight
}

}
