/*
 * Wraps a native typed value that can hold a bool, int, string, uint, pointer wrapper, float,
 * vector or quaternion, and can carry a required flag. Each public constructor creates a new
 * native value and owns it; the copy constructor clones another Parameter through native code. The
 * asX readers and setX writers forward directly to native code, and typeOf casts the native result
 * to the Type enum. Vectors and quaternions cross the boundary as GaVec3 and GaQuat wrappers.
 */
namespace GangstaDotNet {

using System;
using System.Runtime.InteropServices;

public class Parameter : IDisposable {
  /// <summary>
  /// typeOf casts the native integer straight to this enum, so member order is the mapping:
  /// GPT_BOOL is 0 and GPT_QUAT is 7. Reordering or inserting members would change which kind a
  /// given native number maps to.
  /// </summary>
  public enum Type {
    GPT_BOOL,
    GPT_INT,
    GPT_STRING,
    GPT_UINT,
    GPT_PTR,
    GPT_FLOAT,
    GPT_VEC3,
    GPT_QUAT
  }

  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public Parameter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(Parameter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Parameter() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native value only when it is owned and non-zero. This is why Parameters returned
  /// by ParameterList.Item, which are not owned, leave the list's entry intact when disposed.
  /// </summary>
  public virtual void Dispose() {
    if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
      swigCMemOwn = false;
      GangstaBindingsPINVOKE.delete_Parameter(swigCPtr);
    }
    swigCPtr = new HandleRef(null, IntPtr.Zero);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Native copy of param. A null param is passed as a zero pointer, and any error the native side
  /// records is rethrown after construction.
  /// </summary>
  public Parameter(Parameter param) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_0(Parameter.getCPtr(param)), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each overload without the required argument calls its own native constructor, leaving the
  /// flag's value to the native side.
  /// </summary>
  public Parameter(bool value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_1(value, required), true) {
  }

  public Parameter(bool value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_2(value), true) {
  }

  public Parameter(int value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_3(value, required), true) {
  }

  public Parameter(int value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_4(value), true) {
  }

  /// <summary>
  /// The string, pointer, vector and quaternion constructors check for a pending native exception.
  /// The bool, int, uint and float ones do not.
  /// </summary>
  public Parameter(string value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_5(value, required), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(string value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_6(value), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(uint value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_7(value, required), true) {
  }

  public Parameter(uint value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_8(value), true) {
  }

  public Parameter(SWIGTYPE_p_Ga__GaPtrTvoid_t value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_9(SWIGTYPE_p_Ga__GaPtrTvoid_t.getCPtr(value), required), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(SWIGTYPE_p_Ga__GaPtrTvoid_t value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_10(SWIGTYPE_p_Ga__GaPtrTvoid_t.getCPtr(value)), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(float value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_11(value, required), true) {
  }

  public Parameter(float value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_12(value), true) {
  }

  /// <summary>
  /// The vector is first converted to a GaVec3 wrapper, and that wrapper's pointer is what the
  /// native constructor receives. The quaternion constructors do the same with GaQuat.
  /// </summary>
  public Parameter(Math3D.Vector3 value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_13(GaVec3.getCPtr(GaVec3.FromVector3(value)), required), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(Math3D.Vector3 value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_14(GaVec3.getCPtr(GaVec3.FromVector3(value))), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(Math3D.Quaternion value, bool required) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_15(GaQuat.getCPtr(GaQuat.FromQuaternion(value)), required), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public Parameter(Math3D.Quaternion value) : this(GangstaBindingsPINVOKE.new_Parameter__SWIG_16(GaQuat.getCPtr(GaQuat.FromQuaternion(value))), true) {
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each reader returns whatever the native side yields. What happens when the held kind differs
  /// from the one asked for is decided there, not here.
  /// </summary>
  public bool asBool() {
    bool ret = GangstaBindingsPINVOKE.Parameter_asBool(swigCPtr);
    return ret;
  }

  public int asInt() {
    int ret = GangstaBindingsPINVOKE.Parameter_asInt(swigCPtr);
    return ret;
  }

  public string asString() {
    string ret = GangstaBindingsPINVOKE.Parameter_asString(swigCPtr);
    return ret;
  }

  public uint asUint() {
    uint ret = GangstaBindingsPINVOKE.Parameter_asUint(swigCPtr);
    return ret;
  }

  public float asFloat() {
    float ret = GangstaBindingsPINVOKE.Parameter_asFloat(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The result is wrapped with ownership false and then converted to a Math3D value. asQuat
  /// follows the same path.
  /// </summary>
  public Math3D.Vector3 asVec3() {
    Math3D.Vector3 ret = GaVec3.ToVector3(new GaVec3(GangstaBindingsPINVOKE.Parameter_asVec3(swigCPtr), false));
    return ret;
  }

  public Math3D.Quaternion asQuat() {
    Math3D.Quaternion ret = GaQuat.ToQuaternion(new GaQuat(GangstaBindingsPINVOKE.Parameter_asQuat(swigCPtr), false));
    return ret;
  }

  public Parameter.Type typeOf() {
    Parameter.Type ret = (Parameter.Type)GangstaBindingsPINVOKE.Parameter_typeOf(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The plain bool, int, uint and float setters forward without a pending-exception check.
  /// setString, setGaPtr and the vector and quaternion overloads do check.
  /// </summary>
  public void setBool(bool value) {
    GangstaBindingsPINVOKE.Parameter_setBool(swigCPtr, value);
  }

  public void setInt(int value) {
    GangstaBindingsPINVOKE.Parameter_setInt(swigCPtr, value);
  }

  public void setString(string value) {
    GangstaBindingsPINVOKE.Parameter_setString(swigCPtr, value);
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setUint(uint value) {
    GangstaBindingsPINVOKE.Parameter_setUint(swigCPtr, value);
  }

  public void setGaPtr(SWIGTYPE_p_Ga__GaPtrTvoid_t value) {
    GangstaBindingsPINVOKE.Parameter_setGaPtr(swigCPtr, SWIGTYPE_p_Ga__GaPtrTvoid_t.getCPtr(value));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setFloat(float value) {
    GangstaBindingsPINVOKE.Parameter_setFloat(swigCPtr, value);
  }

  public void setVec3(Math3D.Vector3 value) {
    GangstaBindingsPINVOKE.Parameter_setVec3__SWIG_0(swigCPtr, GaVec3.getCPtr(GaVec3.FromVector3(value)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The component overload sends three floats directly, skipping GaVec3 conversion and the
  /// exception check.
  /// </summary>
  public void setVec3(float x, float y, float z) {
    GangstaBindingsPINVOKE.Parameter_setVec3__SWIG_1(swigCPtr, x, y, z);
  }

  public void setQuat(Math3D.Quaternion value) {
    GangstaBindingsPINVOKE.Parameter_setQuat__SWIG_0(swigCPtr, GaQuat.getCPtr(GaQuat.FromQuaternion(value)));
    if (GangstaBindingsPINVOKE.SWIGPendingException.Pending) throw GangstaBindingsPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Components go w first: setQuat(1, 0, 0, 0) passes w = 1 with x, y and z all 0.
  /// </summary>
  public void setQuat(float w, float x, float y, float z) {
    GangstaBindingsPINVOKE.Parameter_setQuat__SWIG_1(swigCPtr, w, x, y, z);
  }

}
}
