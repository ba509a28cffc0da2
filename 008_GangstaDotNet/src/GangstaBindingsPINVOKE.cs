/*
 * Declares the managed side of the GangstaBindings native library. Each extern method maps to one
 * exported function named in its EntryPoint; native objects come back as IntPtr and go in as
 * HandleRef, and wrapper classes turn those pointers into disposable objects. Before the first
 * function is called, the static initializers create the two nested helpers, and their static
 * constructors register the exception and string callbacks with the library. A native failure
 * calls one exception callback, which stores a managed exception for the current thread. The
 * calling wrapper then checks Pending and throws what Retrieve returns.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The intermediary class: one native entry point of GangstaBindings for each wrapper call. Native
/// errors are handed back through the exception callbacks registered at load and thrown by the
/// caller after the call returns.
/// </summary>
class GangstaBindingsPINVOKE {

  /// <summary>
  /// Owns the managed exception callbacks: one delegate per exception type, created once and handed
  /// to native code by the static constructor below.
  /// </summary>
  protected class SWIGExceptionHelper {

    /// <summary>
    /// Signature for the callbacks that carry only a message; the native string is marshalled to a
    /// managed string on entry.
    /// </summary>
    public delegate void ExceptionDelegate(string message);
    /// <summary>
    /// Signature for the argument callbacks, which also carry the name of the parameter at fault.
    /// </summary>
    public delegate void ExceptionArgumentDelegate(string message, string paramName);

    /// <summary>
    /// Static fields keep every delegate reachable for as long as the process runs. A delegate
    /// collected by the garbage collector would leave native code calling through a dead function
    /// pointer.
    /// </summary>
    static ExceptionDelegate applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
    static ExceptionDelegate arithmeticDelegate = new ExceptionDelegate(SetPendingArithmeticException);
    static ExceptionDelegate divideByZeroDelegate = new ExceptionDelegate(SetPendingDivideByZeroException);
    static ExceptionDelegate indexOutOfRangeDelegate = new ExceptionDelegate(SetPendingIndexOutOfRangeException);
    static ExceptionDelegate invalidCastDelegate = new ExceptionDelegate(SetPendingInvalidCastException);
    static ExceptionDelegate invalidOperationDelegate = new ExceptionDelegate(SetPendingInvalidOperationException);
    static ExceptionDelegate ioDelegate = new ExceptionDelegate(SetPendingIOException);
    static ExceptionDelegate nullReferenceDelegate = new ExceptionDelegate(SetPendingNullReferenceException);
    static ExceptionDelegate outOfMemoryDelegate = new ExceptionDelegate(SetPendingOutOfMemoryException);
    static ExceptionDelegate overflowDelegate = new ExceptionDelegate(SetPendingOverflowException);
    static ExceptionDelegate systemDelegate = new ExceptionDelegate(SetPendingSystemException);

    /// <summary>
    /// These three delegates are kept apart because they use the two-string signature and are
    /// registered through a separate entry point.
    /// </summary>
    static ExceptionArgumentDelegate argumentDelegate = new ExceptionArgumentDelegate(SetPendingArgumentException);
    static ExceptionArgumentDelegate argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);
    static ExceptionArgumentDelegate argumentOutOfRangeDelegate = new ExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// Delegates are passed by position, so the argument order in the static constructor must
    /// follow this parameter list exactly. Two swapped arguments would still compile, because they
    /// share one delegate type, and would silently swap the exception types raised.
    /// </summary>
    [DllImport("GangstaBindings", EntryPoint="SWIGRegisterExceptionCallbacks_GangstaBindings")]
    public static extern void SWIGRegisterExceptionCallbacks_GangstaBindings(
                                ExceptionDelegate applicationDelegate,
                                ExceptionDelegate arithmeticDelegate,
                                ExceptionDelegate divideByZeroDelegate, 
                                ExceptionDelegate indexOutOfRangeDelegate, 
                                ExceptionDelegate invalidCastDelegate,
                                ExceptionDelegate invalidOperationDelegate,
                                ExceptionDelegate ioDelegate,
                                ExceptionDelegate nullReferenceDelegate,
                                ExceptionDelegate outOfMemoryDelegate, 
                                ExceptionDelegate overflowDelegate, 
                                ExceptionDelegate systemExceptionDelegate);

    /// <summary>
    /// The managed name differs from the exported name; only EntryPoint decides which native
    /// function is bound.
    /// </summary>
    [DllImport("GangstaBindings", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_GangstaBindings")]
    public static extern void SWIGRegisterExceptionCallbacksArgument_GangstaBindings(
                                ExceptionArgumentDelegate argumentDelegate,
                                ExceptionArgumentDelegate argumentNullDelegate,
                                ExceptionArgumentDelegate argumentOutOfRangeDelegate);

    /// <summary>
    /// Every setter first calls Retrieve. An exception still pending on this thread becomes the
    /// inner exception of the new one, so Set never finds its slot occupied. Example: two native
    /// errors during one call leave one pending exception whose InnerException is the first.
    /// </summary>
    static void SetPendingApplicationException(string message) {
      SWIGPendingException.Set(new System.ApplicationException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingArithmeticException(string message) {
      SWIGPendingException.Set(new System.ArithmeticException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingDivideByZeroException(string message) {
      SWIGPendingException.Set(new System.DivideByZeroException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingIndexOutOfRangeException(string message) {
      SWIGPendingException.Set(new System.IndexOutOfRangeException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingInvalidCastException(string message) {
      SWIGPendingException.Set(new System.InvalidCastException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingInvalidOperationException(string message) {
      SWIGPendingException.Set(new System.InvalidOperationException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingIOException(string message) {
      SWIGPendingException.Set(new System.IO.IOException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingNullReferenceException(string message) {
      SWIGPendingException.Set(new System.NullReferenceException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingOutOfMemoryException(string message) {
      SWIGPendingException.Set(new System.OutOfMemoryException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingOverflowException(string message) {
      SWIGPendingException.Set(new System.OverflowException(message, SWIGPendingException.Retrieve()));
    }
    static void SetPendingSystemException(string message) {
      SWIGPendingException.Set(new System.SystemException(message, SWIGPendingException.Retrieve()));
    }

    /// <summary>
    /// ArgumentException has a constructor taking message, parameter name and inner exception, so
    /// the chain is kept as it is for the plain callbacks.
    /// </summary>
    static void SetPendingArgumentException(string message, string paramName) {
      SWIGPendingException.Set(new System.ArgumentException(message, paramName, SWIGPendingException.Retrieve()));
    }
    /// <summary>
    /// ArgumentNullException has no constructor that takes both a parameter name and an inner
    /// exception. An earlier pending exception therefore survives only as text appended to the
    /// message. Here paramName comes first, the reverse of the ArgumentException order.
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new System.ArgumentNullException(paramName, message));
    }
    /// <summary>
    /// Same pattern as above: ArgumentOutOfRangeException also lacks a constructor taking a
    /// parameter name and an inner exception together, and no actual value is passed.
    /// </summary>
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      Exception e = SWIGPendingException.Retrieve();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      SWIGPendingException.Set(new System.ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// Runs once, when the outer class initializes swigExceptionHelper, so the library's callbacks
    /// are in place before the first extern call made through this class.
    /// </summary>
    static SWIGExceptionHelper() {
      SWIGRegisterExceptionCallbacks_GangstaBindings(
                                applicationDelegate,
                                arithmeticDelegate,
                                divideByZeroDelegate,
                                indexOutOfRangeDelegate,
                                invalidCastDelegate,
                                invalidOperationDelegate,
                                ioDelegate,
                                nullReferenceDelegate,
                                outOfMemoryDelegate,
                                overflowDelegate,
                                systemDelegate);

      // Needs a second registration call because the argument callbacks have a different delegate
      // type.
      SWIGRegisterExceptionCallbacksArgument_GangstaBindings(
                                argumentDelegate,
                                argumentNullDelegate,
                                argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// Creating an instance is what triggers the helper's static constructor; the instance itself
  /// holds no state.
  /// </summary>
  protected static SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

  /// <summary>
  /// One pending exception per thread: set by the callbacks during a native call, taken by the
  /// wrapper right after it.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// Each thread has its own slot, so a pending exception is retrieved only on the thread whose
    /// native call raised it. The initializer runs on one thread only, which does no harm because
    /// null is the default anyway.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// Shared by all threads and counts pending exceptions across them, which lets Pending and
    /// Retrieve skip the thread-local read while nothing is pending anywhere. Changes are made
    /// under a lock; reads are not.
    /// </summary>
    private static int numExceptionsPending = 0;

    /// <summary>
    /// True only when the shared count is above zero and this thread's own slot is set. Example:
    /// thread A has set an exception, so the count is 1, but thread B still gets false because its
    /// slot is null.
    /// </summary>
    public static bool Pending {
      get {
        bool pending = false;
        if (numExceptionsPending > 0)
          if (pendingException != null)
            pending = true;
        return pending;
      } 
    }

    /// <summary>
    /// Refuses to overwrite. If this thread's earlier exception was never retrieved, the new one is
    /// thrown as the inner exception of a fatal ApplicationException whose message holds the old
    /// one. The count stays unchanged and the old exception stays in the slot.
    /// </summary>
    public static void Set(Exception e) {
      if (pendingException != null)
        throw new ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      // The count is shared by every thread, so the increment is serialized; the lock object is
      // the outer class's Type.
      lock(typeof(GangstaBindingsPINVOKE)) {
        numExceptionsPending++;
      }
    }

    /// <summary>
    /// Hands over this thread's exception at most once by clearing the slot and lowering the count
    /// together. It returns null when nothing is pending on this thread, which is why the setters
    /// above can call it unconditionally.
    /// </summary>
    public static Exception Retrieve() {
      Exception e = null;
      if (numExceptionsPending > 0) {
        if (pendingException != null) {
          e = pendingException;
          pendingException = null;
          lock(typeof(GangstaBindingsPINVOKE)) {
            numExceptionsPending--;
          }
        }
      }
      return e;
    }
  }

  /// <summary>
  /// Native strings come back through this callback, so the marshaller frees only memory it
  /// allocated itself.
  /// </summary>
  protected class SWIGStringHelper {

    /// <summary>
    /// Native code passes a C string, which the marshaller turns into a managed string; the
    /// returned string is marshalled back to native memory.
    /// </summary>
    public delegate string SWIGStringDelegate(string message);
    /// <summary>
    /// Held statically for the same reason as the exception delegates: native code keeps the
    /// function pointer.
    /// </summary>
    static SWIGStringDelegate stringDelegate = new SWIGStringDelegate(CreateString);

    [DllImport("GangstaBindings", EntryPoint="SWIGRegisterStringCallback_GangstaBindings")]
    public static extern void SWIGRegisterStringCallback_GangstaBindings(SWIGStringDelegate stringDelegate);

    /// <summary>
    /// Returns its argument unchanged; all the copying happens in the marshaller on the way in and
    /// on the way out.
    /// </summary>
    static string CreateString(string cString) {
      return cString;
    }

    /// <summary>
    /// Registers the single string callback the first time the helper type is used.
    /// </summary>
    static SWIGStringHelper() {
      SWIGRegisterStringCallback_GangstaBindings(stringDelegate);
    }
  }

  /// <summary>
  /// Same trigger as swigExceptionHelper: creating the instance runs the registration above.
  /// </summary>
  static protected SWIGStringHelper swigStringHelper = new SWIGStringHelper();

  /// <summary>
  /// An explicit static constructor, even an empty one, makes the runtime run the static field
  /// initializers exactly when a static member is first used, not at an earlier time of its
  /// choosing. Both helpers are therefore created, and the callbacks registered, just before the
  /// first native call.
  /// </summary>
  static GangstaBindingsPINVOKE() {
  }

  /// <summary>
  /// The five GaVec3 constructors differ only in the numeric suffix of their names and take
  /// nothing, one float, three floats or one handle. The last two have the same managed signature,
  /// so only the suffix tells them apart. Each returns a pointer to a native object; the wrappers
  /// in this namespace free such pointers only through the matching delete_ function, and only
  /// while they own them.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec3__SWIG_0")]
  public static extern IntPtr new_GaVec3__SWIG_0();

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec3__SWIG_1")]
  public static extern IntPtr new_GaVec3__SWIG_1(float jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec3__SWIG_2")]
  public static extern IntPtr new_GaVec3__SWIG_2(float jarg1, float jarg2, float jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec3__SWIG_3")]
  public static extern IntPtr new_GaVec3__SWIG_3(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec3__SWIG_4")]
  public static extern IntPtr new_GaVec3__SWIG_4(HandleRef jarg1);

  /// <summary>
  /// Vector results come back as pointers to native objects, not as values.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_crossProduct")]
  public static extern IntPtr GaVec3_crossProduct(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Scalar results such as the dot product and the lengths come back as plain floats, with no
  /// native object to free.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_dotProduct")]
  public static extern float GaVec3_dotProduct(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_lengthSquared")]
  public static extern float GaVec3_lengthSquared(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_length")]
  public static extern float GaVec3_length(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_normalise")]
  public static extern void GaVec3_normalise(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_rotationTo")]
  public static extern IntPtr GaVec3_rotationTo(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Each component needs a separate native call in each direction, so reading all three components
  /// takes three transitions.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_getX")]
  public static extern float GaVec3_getX(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_setX")]
  public static extern void GaVec3_setX(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_getY")]
  public static extern float GaVec3_getY(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_setY")]
  public static extern void GaVec3_setY(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_getZ")]
  public static extern float GaVec3_getZ(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_setZ")]
  public static extern void GaVec3_setZ(HandleRef jarg1, float jarg2);

  /// <summary>
  /// The operators take both operands by handle and return a pointer to the result.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_Multiply")]
  public static extern IntPtr GaVec3_Multiply(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_Add")]
  public static extern IntPtr GaVec3_Add(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_Subtract")]
  public static extern IntPtr GaVec3_Subtract(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec3_Equals")]
  public static extern bool GaVec3_Equals(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Frees a native vector. The ownership flag in the wrappers' Dispose is what keeps this from
  /// being called twice on one pointer.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaVec3")]
  public static extern void delete_GaVec3(HandleRef jarg1);

  /// <summary>
  /// GaVec4 exposes its four components as field accessors, with one _set and one _get entry point
  /// per field.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_x_set")]
  public static extern void GaVec4_x_set(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_x_get")]
  public static extern float GaVec4_x_get(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_y_set")]
  public static extern void GaVec4_y_set(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_y_get")]
  public static extern float GaVec4_y_get(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_z_set")]
  public static extern void GaVec4_z_set(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_z_get")]
  public static extern float GaVec4_z_get(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_w_set")]
  public static extern void GaVec4_w_set(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaVec4_w_get")]
  public static extern float GaVec4_w_get(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec4__SWIG_0")]
  public static extern IntPtr new_GaVec4__SWIG_0();

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaVec4__SWIG_1")]
  public static extern IntPtr new_GaVec4__SWIG_1(float jarg1, float jarg2, float jarg3, float jarg4);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaVec4")]
  public static extern void delete_GaVec4(HandleRef jarg1);

  /// <summary>
  /// GaQuat has six constructors. _SWIG_4 and _SWIG_5 both take a single handle and are
  /// distinguished only by their suffix, so a caller picks the native overload by the numbered name
  /// alone.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaQuat__SWIG_0")]
  public static extern IntPtr new_GaQuat__SWIG_0();

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaQuat__SWIG_1")]
  public static extern IntPtr new_GaQuat__SWIG_1(float jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaQuat__SWIG_2")]
  public static extern IntPtr new_GaQuat__SWIG_2(float jarg1, float jarg2, float jarg3, float jarg4);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaQuat__SWIG_3")]
  public static extern IntPtr new_GaQuat__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaQuat__SWIG_4")]
  public static extern IntPtr new_GaQuat__SWIG_4(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaQuat__SWIG_5")]
  public static extern IntPtr new_GaQuat__SWIG_5(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaQuat_inverse")]
  public static extern IntPtr GaQuat_inverse(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaQuat_w_set")]
  public static extern void GaQuat_w_set(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaQuat_w_get")]
  public static extern float GaQuat_w_get(HandleRef jarg1);

  /// <summary>
  /// The v member crosses as a handle on set and as a pointer on get, while w is a plain float.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaQuat_v_set")]
  public static extern void GaQuat_v_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaQuat_v_get")]
  public static extern IntPtr GaQuat_v_get(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaQuat")]
  public static extern void delete_GaQuat(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaMat3x3__SWIG_0")]
  public static extern IntPtr new_GaMat3x3__SWIG_0();

  /// <summary>
  /// Takes the nine matrix entries as separate floats.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaMat3x3__SWIG_1")]
  public static extern IntPtr new_GaMat3x3__SWIG_1(float jarg1, float jarg2, float jarg3, float jarg4, float jarg5, float jarg6, float jarg7, float jarg8, float jarg9);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaMat3x3__SWIG_2")]
  public static extern IntPtr new_GaMat3x3__SWIG_2(HandleRef jarg1);

  /// <summary>
  /// The row index is passed on unchecked from managed code.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaMat3x3_GetRow")]
  public static extern IntPtr GaMat3x3_GetRow(HandleRef jarg1, int jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaMat3x3")]
  public static extern void delete_GaMat3x3(HandleRef jarg1);

  /// <summary>
  /// GaRadian has three constructors: none, a float or a handle.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaRadian__SWIG_0")]
  public static extern IntPtr new_GaRadian__SWIG_0();

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaRadian__SWIG_1")]
  public static extern IntPtr new_GaRadian__SWIG_1(float jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaRadian__SWIG_2")]
  public static extern IntPtr new_GaRadian__SWIG_2(HandleRef jarg1);

  /// <summary>
  /// The radian value is the single field r, reached through a _set and _get pair.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaRadian_r_set")]
  public static extern void GaRadian_r_set(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaRadian_r_get")]
  public static extern float GaRadian_r_get(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaRadian")]
  public static extern void delete_GaRadian(HandleRef jarg1);

  /// <summary>
  /// Called by the GaDegree(float) constructor, which wraps the result with ownership.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaDegree")]
  public static extern IntPtr new_GaDegree(float jarg1);

  /// <summary>
  /// Called by GaDegree.Dispose only while that wrapper owns its pointer.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaDegree")]
  public static extern void delete_GaDegree(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaException__SWIG_0")]
  public static extern IntPtr new_GaException__SWIG_0();

  /// <summary>
  /// The string argument uses the default string marshalling, and Description comes back as a
  /// managed string.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaException__SWIG_1")]
  public static extern IntPtr new_GaException__SWIG_1(string jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_GaException_Description")]
  public static extern string GaException_Description(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaException")]
  public static extern void delete_GaException(HandleRef jarg1);

  /// <summary>
  /// Used by the parameterless GaStringList constructor, which takes ownership of the result.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_GaStringList")]
  public static extern IntPtr new_GaStringList();

  /// <summary>
  /// Returned unsigned; GaStringList.Count casts it to int.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaStringList_size")]
  public static extern uint GaStringList_size(HandleRef jarg1);

  /// <summary>
  /// The index is passed unchecked, and the GaStringList indexer checks Pending right after this
  /// call returns.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_GaStringList_getitem")]
  public static extern string GaStringList_getitem(HandleRef jarg1, int jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_GaStringList")]
  public static extern void delete_GaStringList(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Parameter")]
  public static extern void delete_Parameter(HandleRef jarg1);

  /// <summary>
  /// Parameter has seventeen constructors: a handle alone, then a value with and without a trailing
  /// bool for bool, int, string, uint, float and three handle-typed pairs. All the handle-only and
  /// handle-plus-bool forms share managed signatures, so only the suffix selects the native
  /// overload.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_0")]
  public static extern IntPtr new_Parameter__SWIG_0(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_1")]
  public static extern IntPtr new_Parameter__SWIG_1(bool jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_2")]
  public static extern IntPtr new_Parameter__SWIG_2(bool jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_3")]
  public static extern IntPtr new_Parameter__SWIG_3(int jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_4")]
  public static extern IntPtr new_Parameter__SWIG_4(int jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_5")]
  public static extern IntPtr new_Parameter__SWIG_5(string jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_6")]
  public static extern IntPtr new_Parameter__SWIG_6(string jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_7")]
  public static extern IntPtr new_Parameter__SWIG_7(uint jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_8")]
  public static extern IntPtr new_Parameter__SWIG_8(uint jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_9")]
  public static extern IntPtr new_Parameter__SWIG_9(HandleRef jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_10")]
  public static extern IntPtr new_Parameter__SWIG_10(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_11")]
  public static extern IntPtr new_Parameter__SWIG_11(float jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_12")]
  public static extern IntPtr new_Parameter__SWIG_12(float jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_13")]
  public static extern IntPtr new_Parameter__SWIG_13(HandleRef jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_14")]
  public static extern IntPtr new_Parameter__SWIG_14(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_15")]
  public static extern IntPtr new_Parameter__SWIG_15(HandleRef jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Parameter__SWIG_16")]
  public static extern IntPtr new_Parameter__SWIG_16(HandleRef jarg1);

  /// <summary>
  /// The as accessors return scalars and strings directly, and vectors and quaternions as pointers
  /// to native objects.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asBool")]
  public static extern bool Parameter_asBool(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asInt")]
  public static extern int Parameter_asInt(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asString")]
  public static extern string Parameter_asString(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asUint")]
  public static extern uint Parameter_asUint(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asFloat")]
  public static extern float Parameter_asFloat(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asVec3")]
  public static extern IntPtr Parameter_asVec3(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_asQuat")]
  public static extern IntPtr Parameter_asQuat(HandleRef jarg1);

  /// <summary>
  /// Returns the parameter's type as a plain int code.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_typeOf")]
  public static extern int Parameter_typeOf(HandleRef jarg1);

  /// <summary>
  /// The set functions mirror the as accessors, plus setGaPtr, which takes a handle.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setBool")]
  public static extern void Parameter_setBool(HandleRef jarg1, bool jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setInt")]
  public static extern void Parameter_setInt(HandleRef jarg1, int jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setString")]
  public static extern void Parameter_setString(HandleRef jarg1, string jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setUint")]
  public static extern void Parameter_setUint(HandleRef jarg1, uint jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setGaPtr")]
  public static extern void Parameter_setGaPtr(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setFloat")]
  public static extern void Parameter_setFloat(HandleRef jarg1, float jarg2);

  /// <summary>
  /// Vectors and quaternions can be set either from a handle or from separate float components,
  /// through two numbered overloads each.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setVec3__SWIG_0")]
  public static extern void Parameter_setVec3__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setVec3__SWIG_1")]
  public static extern void Parameter_setVec3__SWIG_1(HandleRef jarg1, float jarg2, float jarg3, float jarg4);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setQuat__SWIG_0")]
  public static extern void Parameter_setQuat__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameter_setQuat__SWIG_1")]
  public static extern void Parameter_setQuat__SWIG_1(HandleRef jarg1, float jarg2, float jarg3, float jarg4, float jarg5);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_ParameterList")]
  public static extern void delete_ParameterList(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_ParameterList")]
  public static extern IntPtr new_ParameterList();

  /// <summary>
  /// clear comes in two forms: one with a string argument and one without.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_clear__SWIG_0")]
  public static extern void ParameterList_clear__SWIG_0(HandleRef jarg1, string jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_clear__SWIG_1")]
  public static extern void ParameterList_clear__SWIG_1(HandleRef jarg1);

  /// <summary>
  /// add takes a name string and a handle, and remove, exists, isType and Item also take a name
  /// string.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_add")]
  public static extern void ParameterList_add(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_remove")]
  public static extern void ParameterList_remove(HandleRef jarg1, string jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_exists")]
  public static extern bool ParameterList_exists(HandleRef jarg1, string jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_isType")]
  public static extern bool ParameterList_isType(HandleRef jarg1, string jarg2);

  /// <summary>
  /// getType takes only the list handle and returns a managed string.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_getType")]
  public static extern string ParameterList_getType(HandleRef jarg1);

  /// <summary>
  /// DEFAULT_TYPE is static on the native side, so its accessors take no object handle.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_DEFAULT_TYPE_set")]
  public static extern void ParameterList_DEFAULT_TYPE_set(string jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_DEFAULT_TYPE_get")]
  public static extern string ParameterList_DEFAULT_TYPE_get();

  [DllImport("GangstaBindings", EntryPoint="CSharp_ParameterList_Item")]
  public static extern IntPtr ParameterList_Item(HandleRef jarg1, string jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Parameterized")]
  public static extern void delete_Parameterized(HandleRef jarg1);

  /// <summary>
  /// Returns nothing; results are written into the object behind the second handle, which has to
  /// exist before the call.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameterized_getSupportedTypes")]
  public static extern void Parameterized_getSupportedTypes(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// The _SWIG_0 overload adds a string argument, and _SWIG_1 leaves it out.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameterized_getSupportedParameters__SWIG_0")]
  public static extern void Parameterized_getSupportedParameters__SWIG_0(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameterized_getSupportedParameters__SWIG_1")]
  public static extern void Parameterized_getSupportedParameters__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Parameterized_initialise")]
  public static extern void Parameterized_initialise(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Capability reports its entries by int index through has and set, and list returns a pointer.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Capability")]
  public static extern void delete_Capability(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Capability")]
  public static extern IntPtr new_Capability();

  [DllImport("GangstaBindings", EntryPoint="CSharp_Capability_list")]
  public static extern IntPtr Capability_list(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Capability_has")]
  public static extern bool Capability_has(HandleRef jarg1, int jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Capability_set")]
  public static extern void Capability_set(HandleRef jarg1, int jarg2, bool jarg3);

  /// <summary>
  /// Several types, starting here, have a Release entry point next to delete_. These are separate
  /// native functions, and DynamicObject, GaDegree and GaStringList call only their delete_
  /// function.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_CallbackInterface")]
  public static extern void delete_CallbackInterface(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_CallbackInterface")]
  public static extern IntPtr new_CallbackInterface();

  [DllImport("GangstaBindings", EntryPoint="CSharp_CallbackInterface_resetToDefaults")]
  public static extern void CallbackInterface_resetToDefaults(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_CallbackInterface_Release")]
  public static extern void CallbackInterface_Release(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_DynamicModule")]
  public static extern void delete_DynamicModule(HandleRef jarg1);

  /// <summary>
  /// A module is created from a string, and getLoadedObject returns a raw pointer to the loaded
  /// object.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_DynamicModule")]
  public static extern IntPtr new_DynamicModule(string jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_DynamicModule_getModuleName")]
  public static extern string DynamicModule_getModuleName(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_DynamicModule_getLoadedObject")]
  public static extern IntPtr DynamicModule_getLoadedObject(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_DynamicModule_Release")]
  public static extern void DynamicModule_Release(HandleRef jarg1);

  /// <summary>
  /// Called by DynamicObject.Dispose only while that wrapper owns its pointer.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_DynamicObject")]
  public static extern void delete_DynamicObject(HandleRef jarg1);

  /// <summary>
  /// World and Shape have only destructor entry points in this class.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_World")]
  public static extern void delete_World(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Shape")]
  public static extern void delete_Shape(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Body")]
  public static extern void delete_Body(HandleRef jarg1);

  /// <summary>
  /// Body, Material and Parameterized each get their own getSupportedTypes, getSupportedParameters
  /// and initialise entry points instead of sharing one set.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getSupportedTypes")]
  public static extern void Body_getSupportedTypes(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getSupportedParameters__SWIG_0")]
  public static extern void Body_getSupportedParameters__SWIG_0(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getSupportedParameters__SWIG_1")]
  public static extern void Body_getSupportedParameters__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_initialise")]
  public static extern void Body_initialise(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// The setters take a handle to the new value, and the matching getters return a pointer.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setPosition")]
  public static extern void Body_setPosition(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setOrientation")]
  public static extern void Body_setOrientation(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setLinearVelocity")]
  public static extern void Body_setLinearVelocity(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setAngularVelocity")]
  public static extern void Body_setAngularVelocity(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getPosition")]
  public static extern IntPtr Body_getPosition(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getOrientation")]
  public static extern IntPtr Body_getOrientation(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getLinearVelocity")]
  public static extern IntPtr Body_getLinearVelocity(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getAngularVelocity")]
  public static extern IntPtr Body_getAngularVelocity(HandleRef jarg1);

  /// <summary>
  /// The relative velocity getters also return pointers and take only the body handle.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getRelativeLinearVelocity")]
  public static extern IntPtr Body_getRelativeLinearVelocity(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getRelativeAngularVelocity")]
  public static extern IntPtr Body_getRelativeAngularVelocity(HandleRef jarg1);

  /// <summary>
  /// Damping values and the maximum angular velocity cross as plain floats.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setLinearDamping")]
  public static extern void Body_setLinearDamping(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setAngularDamping")]
  public static extern void Body_setAngularDamping(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getLinearDamping")]
  public static extern float Body_getLinearDamping(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getAngularDamping")]
  public static extern float Body_getAngularDamping(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setMaximumAngularVelocity")]
  public static extern void Body_setMaximumAngularVelocity(HandleRef jarg1, float jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getMaximumAngularVelocity")]
  public static extern float Body_getMaximumAngularVelocity(HandleRef jarg1);

  /// <summary>
  /// Both conversions take a handle to the input and return a pointer to the result.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_worldToLocal")]
  public static extern IntPtr Body_worldToLocal(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_localToWorld")]
  public static extern IntPtr Body_localToWorld(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// The force overloads take either two handles or one, and the relative forms follow the same
  /// pattern.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_applyForce__SWIG_0")]
  public static extern void Body_applyForce__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_applyForce__SWIG_1")]
  public static extern void Body_applyForce__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_applyRelativeForce__SWIG_0")]
  public static extern void Body_applyRelativeForce__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_applyRelativeForce__SWIG_1")]
  public static extern void Body_applyRelativeForce__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_applyTorque")]
  public static extern void Body_applyTorque(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_applyRelativeTorque")]
  public static extern void Body_applyRelativeTorque(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// setUserData and setUserObject take a handle, while getUserObject and getUserData return
  /// pointers.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setUserData")]
  public static extern void Body_setUserData(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_setUserObject")]
  public static extern void Body_setUserObject(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getUserObject")]
  public static extern IntPtr Body_getUserObject(HandleRef jarg1);

  /// <summary>
  /// getWorld, getEntity and getSceneNode return raw pointers from the body.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getWorld")]
  public static extern IntPtr Body_getWorld(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getUserData")]
  public static extern IntPtr Body_getUserData(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getEntity")]
  public static extern IntPtr Body_getEntity(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getSceneNode")]
  public static extern IntPtr Body_getSceneNode(HandleRef jarg1);

  /// <summary>
  /// Static: takes no body handle.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_getNullBodyPtr")]
  public static extern IntPtr Body_getNullBodyPtr();

  [DllImport("GangstaBindings", EntryPoint="CSharp_Body_Release")]
  public static extern void Body_Release(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Material")]
  public static extern void delete_Material(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Material_getSupportedTypes")]
  public static extern void Material_getSupportedTypes(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Material_getSupportedParameters__SWIG_0")]
  public static extern void Material_getSupportedParameters__SWIG_0(HandleRef jarg1, HandleRef jarg2, string jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Material_getSupportedParameters__SWIG_1")]
  public static extern void Material_getSupportedParameters__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Material_initialise")]
  public static extern void Material_initialise(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Sets one parameter by name from a handle.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Material_setParameter")]
  public static extern void Material_setParameter(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Material_Release")]
  public static extern void Material_Release(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Collision")]
  public static extern void delete_Collision(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_getPosition")]
  public static extern IntPtr Collision_getPosition(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_getNormal")]
  public static extern IntPtr Collision_getNormal(HandleRef jarg1);

  /// <summary>
  /// Penetration comes back as a float; position, normal, shapes and material come back as
  /// pointers.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_getPenetration")]
  public static extern float Collision_getPenetration(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_getShape")]
  public static extern IntPtr Collision_getShape(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_getOtherShape")]
  public static extern IntPtr Collision_getOtherShape(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_getMaterial")]
  public static extern IntPtr Collision_getMaterial(HandleRef jarg1);

  /// <summary>
  /// Takes the material as a raw IntPtr, not a HandleRef, so nothing keeps a managed owner of that
  /// pointer reachable during the call. The caller has to keep it alive itself.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_setMaterial")]
  public static extern void Collision_setMaterial(HandleRef jarg1, IntPtr jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Collision_Release")]
  public static extern void Collision_Release(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Ray")]
  public static extern void delete_Ray(HandleRef jarg1);

  /// <summary>
  /// set takes two handles and a float, cast returns a bool, and the getHit functions return
  /// pointers.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Ray_set")]
  public static extern void Ray_set(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, float jarg4);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ray_cast")]
  public static extern bool Ray_cast(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ray_getHitBody")]
  public static extern IntPtr Ray_getHitBody(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ray_getHitShape")]
  public static extern IntPtr Ray_getHitShape(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ray_getHitPoint")]
  public static extern IntPtr Ray_getHitPoint(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ray_Release")]
  public static extern void Ray_Release(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_delete_Ogre_EntityInformer")]
  public static extern void delete_Ogre_EntityInformer(HandleRef jarg1);

  /// <summary>
  /// Both constructors take raw pointers instead of handles, so the caller must keep their owners
  /// alive during the call.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Ogre_EntityInformer__SWIG_0")]
  public static extern IntPtr new_Ogre_EntityInformer__SWIG_0(IntPtr jarg1, IntPtr jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_new_Ogre_EntityInformer__SWIG_1")]
  public static extern IntPtr new_Ogre_EntityInformer__SWIG_1(IntPtr jarg1);

  /// <summary>
  /// The radius is a double, unlike the float values elsewhere in this class.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getRadius")]
  public static extern double Ogre_EntityInformer_getRadius(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getSize")]
  public static extern IntPtr Ogre_EntityInformer_getSize(HandleRef jarg1);

  /// <summary>
  /// The counts come back unsigned.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getVertexCount")]
  public static extern uint Ogre_EntityInformer_getVertexCount(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getIndexCount")]
  public static extern uint Ogre_EntityInformer_getIndexCount(HandleRef jarg1);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getSubEntityCount")]
  public static extern uint Ogre_EntityInformer_getSubEntityCount(HandleRef jarg1);

  /// <summary>
  /// The per-sub-entity counts take the sub-entity index as an int, passed unchecked.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getSubVertexCount")]
  public static extern uint Ogre_EntityInformer_getSubVertexCount(HandleRef jarg1, int jarg2);

  [DllImport("GangstaBindings", EntryPoint="CSharp_Ogre_EntityInformer_getSubIndexCount")]
  public static extern uint Ogre_EntityInformer_getSubIndexCount(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Both take and return a raw pointer with no HandleRef, so the caller must keep the object
  /// behind the argument alive during the call.
  /// </summary>
  [DllImport("GangstaBindings", EntryPoint="CSharp_BodyUpcast")]
  public static extern IntPtr BodyUpcast(IntPtr objectRef);

  [DllImport("GangstaBindings", EntryPoint="CSharp_MaterialUpcast")]
  public static extern IntPtr MaterialUpcast(IntPtr objectRef);
}

}
