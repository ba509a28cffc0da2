namespace CeguiDotNet {

/// <summary>
/// Called by the native side when a subscribed event fires; the result tells whether it was handled.
/// </summary>
public delegate bool CeguiEventDelegate();

/// <summary>
/// A managed subscriber to a widget event, given the event's arguments.
/// </summary>
public delegate bool WindowEventDelegate(WindowEventArgs e);

}
