/*
 * Wraps a native spinner widget as a Window subclass and bridges its five change events to managed
 * delegates. After SubscribeEvents, each event has an EventHandler bound to an event name queried
 * from the native object and to a callback method. When the native event fires, that callback
 * invokes the delegates added through the matching public event and passes them the handler's
 * window event args. Value, step, limits and text input mode are read and written through
 * CeguiBindingsPINVOKE: the floats as they are, the mode as an int. Static properties expose the
 * native event-name strings as non-owning String wrappers.
 */
namespace CeguiDotNet {

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

public class Spinner : Window {
  /// <summary>
  /// Spinner-typed pointer, kept apart from the Window base's handle, which receives the upcast
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Each event has a pair of fields: the EventHandler bound to the native event, held for the life
  /// of this Spinner, and the managed delegate chain that its callback invokes. The handlers stay
  /// null until SubscribeEvents runs, and the chains stay null until the first add.
  /// </summary>
  protected EventHandler ValueChangedHandler;
  private WindowEventDelegate ValueChangedWindowEventDelegate;
  protected EventHandler StepChangedHandler;
  private WindowEventDelegate StepChangedWindowEventDelegate;
  protected EventHandler MaximumValueChangedHandler;
  private WindowEventDelegate MaximumValueChangedWindowEventDelegate;
  protected EventHandler MinimumValueChangedHandler;
  private WindowEventDelegate MinimumValueChangedWindowEventDelegate;
  protected EventHandler TextInputModeChangedHandler;
  private WindowEventDelegate TextInputModeChangedWindowEventDelegate;

  /// <summary>
  /// The base gets the pointer converted by SpinnerUpcast while this class keeps the original, so
  /// each level calls native code with a pointer of its own type.
  /// </summary>
  public Spinner(IntPtr cPtr, bool cMemoryOwn) : base(CeguiBindingsPINVOKE.SpinnerUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Spinner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// swigCMemOwn is inherited from Window, so this clears the single ownership flag that both
  /// levels read.
  /// </summary>
  public static void RemoveOwnership(Spinner obj)
  {
    if( obj != null )
      obj.swigCMemOwn = false;
  }

  ~Spinner() {
    Dispose();
  }

  /// <summary>
  /// Deletes through delete_Spinner and zeroes this level's handle first; the shared ownership flag
  /// is already false by the time base.Dispose runs.
  /// </summary>
  override public void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      CeguiBindingsPINVOKE.delete_Spinner(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
    base.Dispose();
  }

  public override void SubscribeEvents()
  {
    // The base subscriptions are set up first, then one handler for each Spinner event.
    base.SubscribeEvents();

    // The event name is read from the native object when subscribing, and the callback points at
    // ValueChangedFunction, which forwards to subscribers of ValueChanged.
    ValueChangedHandler						= new EventHandler( this, GetEventValueChangedName() );
    ValueChangedHandler.SetCallback			( new CeguiEventDelegate( ValueChangedFunction ) );

    StepChangedHandler						= new EventHandler( this, GetEventStepChangedName() );
    StepChangedHandler.SetCallback			( new CeguiEventDelegate( StepChangedFunction ) );

    MaximumValueChangedHandler				= new EventHandler( this, GetEventMaximumValueChangedName() );
    MaximumValueChangedHandler.SetCallback	( new CeguiEventDelegate( MaximumValueChangedFunction ) );

    MinimumValueChangedHandler				= new EventHandler( this, GetEventMinimumValueChangedName() );
    MinimumValueChangedHandler.SetCallback	( new CeguiEventDelegate( MinimumValueChangedFunction ) );

    TextInputModeChangedHandler				= new EventHandler( this, GetEventTextInputModeChangedName() );
    TextInputModeChangedHandler.SetCallback	( new CeguiEventDelegate( TextInputModeChangedFunction ) );
  }

  public event WindowEventDelegate ValueChanged
  {
    // Synchronized locks on this instance, so concurrent add and remove calls on these events do
    // not lose updates to the delegate chain.
    [MethodImpl(MethodImplOptions.Synchronized)]
    add    
    {
      ValueChangedWindowEventDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove 
    {
      ValueChangedWindowEventDelegate -= value;
    } 
  }

  /// <summary>
  /// Returns the subscribers' result, which for a multicast chain is the last delegate's, or true
  /// when nobody has subscribed.
  /// </summary>
  protected bool ValueChangedFunction()
  {
    if( ValueChangedWindowEventDelegate != null )
      return ValueChangedWindowEventDelegate( ValueChangedHandler.GetWindowEventArgs() );
    return true;
  }

  public event WindowEventDelegate StepChanged
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add    
    {
      StepChangedWindowEventDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove 
    {
      StepChangedWindowEventDelegate -= value;
    } 
  }

  protected bool StepChangedFunction()
  {
    if( StepChangedWindowEventDelegate != null )
      return StepChangedWindowEventDelegate( StepChangedHandler.GetWindowEventArgs() );
    return true;
  }

  public event WindowEventDelegate MaximumValueChanged
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add    
    {
      MaximumValueChangedWindowEventDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove 
    {
      MaximumValueChangedWindowEventDelegate -= value;
    } 
  }

  protected bool MaximumValueChangedFunction()
  {
    if( MaximumValueChangedWindowEventDelegate != null )
      return MaximumValueChangedWindowEventDelegate( MaximumValueChangedHandler.GetWindowEventArgs() );
    return true;
  }

  public event WindowEventDelegate MinimumValueChanged
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add    
    {
      MinimumValueChangedWindowEventDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove 
    {
      MinimumValueChangedWindowEventDelegate -= value;
    } 
  }

  protected bool MinimumValueChangedFunction()
  {
    if( MinimumValueChangedWindowEventDelegate != null )
      return MinimumValueChangedWindowEventDelegate( MinimumValueChangedHandler.GetWindowEventArgs() );
    return true;
  }

  public event WindowEventDelegate TextInputModeChanged
  {
    [MethodImpl(MethodImplOptions.Synchronized)]
    add    
    {
      TextInputModeChangedWindowEventDelegate += value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    remove 
    {
      TextInputModeChangedWindowEventDelegate -= value;
    } 
  }

  protected bool TextInputModeChangedFunction()
  {
    if( TextInputModeChangedWindowEventDelegate != null )
      return TextInputModeChangedWindowEventDelegate( TextInputModeChangedHandler.GetWindowEventArgs() );
    return true;
  }

  // ************************************************ SWIG AUTOMATIC WRAPPED METHODS BELOW *****************************************

  public static String EventNamespace {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Spinner_EventNamespace_get();
      // A zero pointer yields null; otherwise the native string is wrapped with ownership false,
      // so the wrapper does not delete it.
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventValueChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Spinner_EventValueChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventStepChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Spinner_EventStepChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventMaximumValueChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Spinner_EventMaximumValueChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventMinimumValueChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Spinner_EventMinimumValueChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  public static String EventTextInputModeChanged {
    get {
      IntPtr cPtr = CeguiBindingsPINVOKE.Spinner_EventTextInputModeChanged_get();
      String ret = (cPtr == IntPtr.Zero) ? null : new String(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Overrides Window.initialise and calls the Spinner-specific native initialise with the Spinner
  /// pointer.
  /// </summary>
  public override void initialise() {
    CeguiBindingsPINVOKE.Spinner_initialise(swigCPtr);
  }

  public float getCurrentValue() {
    float ret = CeguiBindingsPINVOKE.Spinner_getCurrentValue(swigCPtr);
    return ret;
  }

  public float getStepSize() {
    float ret = CeguiBindingsPINVOKE.Spinner_getStepSize(swigCPtr);
    return ret;
  }

  public float getMaximumValue() {
    float ret = CeguiBindingsPINVOKE.Spinner_getMaximumValue(swigCPtr);
    return ret;
  }

  public float getMinimumValue() {
    float ret = CeguiBindingsPINVOKE.Spinner_getMinimumValue(swigCPtr);
    return ret;
  }

  public TextInputMode getTextInputMode() {
    // The int is cast without a range check: FloatingPoint is 0, Integer 1, Hexadecimal 2 and
    // Octal 3, and any other value comes back unnamed.
    TextInputMode ret = (TextInputMode)CeguiBindingsPINVOKE.Spinner_getTextInputMode(swigCPtr);
    return ret;
  }

  public void setCurrentValue(float value) {
    // The value is passed on unchanged; this wrapper does no range check against the minimum or
    // maximum.
    CeguiBindingsPINVOKE.Spinner_setCurrentValue(swigCPtr, value);
  }

  public void setStepSize(float step) {
    CeguiBindingsPINVOKE.Spinner_setStepSize(swigCPtr, step);
  }

  public void setMaximumValue(float maxValue) {
    CeguiBindingsPINVOKE.Spinner_setMaximumValue(swigCPtr, maxValue);
  }

  public void setMinimumValue(float minVaue) {
    CeguiBindingsPINVOKE.Spinner_setMinimumValue(swigCPtr, minVaue);
  }

  public void setTextInputMode(TextInputMode mode) {
    // The mode crosses as its int value; for example, Hexadecimal sends 2.
    CeguiBindingsPINVOKE.Spinner_setTextInputMode(swigCPtr, (int)mode);
  }

  public string GetEventValueChangedName() {
    // Returns a managed string, unlike the static Event properties, which return String wrappers;
    // SubscribeEvents binds its handlers with these names.
    string ret = CeguiBindingsPINVOKE.Spinner_GetEventValueChangedName(swigCPtr);
    return ret;
  }

  public string GetEventStepChangedName() {
    string ret = CeguiBindingsPINVOKE.Spinner_GetEventStepChangedName(swigCPtr);
    return ret;
  }

  public string GetEventMaximumValueChangedName() {
    string ret = CeguiBindingsPINVOKE.Spinner_GetEventMaximumValueChangedName(swigCPtr);
    return ret;
  }

  public string GetEventMinimumValueChangedName() {
    string ret = CeguiBindingsPINVOKE.Spinner_GetEventMinimumValueChangedName(swigCPtr);
    return ret;
  }

  public string GetEventTextInputModeChangedName() {
    string ret = CeguiBindingsPINVOKE.Spinner_GetEventTextInputModeChangedName(swigCPtr);
    return ret;
  }

  public enum TextInputMode {
    FloatingPoint,
    Integer,
    Hexadecimal,
    Octal
  }

}

}
