namespace CeguiDotNet {

/// <summary>
/// How text is laid out in its area. Passed to native code as int, in this order.
/// </summary>
public enum TextFormatting {
  LeftAligned,
  RightAligned,
  Centred,
  Justified,
  WordWrapLeftAligned,
  WordWrapRightAligned,
  WordWrapCentred,
  WordWrapJustified
}

}
