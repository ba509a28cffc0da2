/*
 * Tests the GangstaDotNet bindings. The checks cover conversions between Math3D and the binding
 * math types, parameter lists, and bodies, materials and rays made through host calls into the
 * GangstaBindings native library. xUnit builds a new instance for every test, so each test gets
 * its own world from the field initialiser, and Dispose destroys that world. Every native object a
 * test makes lives in that world.
 */
using System;
using System.Runtime.InteropServices;
using GangstaDotNet;
using Math3D;
using Xunit;

namespace PelbeVex.Tests.Gangsta
{
    // The host calls of the native stand-in make the world, bodies, materials and rays that 008 does not bind.
    public class GangstaTests : IDisposable
    {
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_world();
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_body(IntPtr world);
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_material(IntPtr world);
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_ray(IntPtr world);
        [DllImport("GangstaBindings")] static extern void gangsta_host_step(IntPtr world, float seconds);
        [DllImport("GangstaBindings")] static extern void gangsta_host_destroy_world(IntPtr world);

        private IntPtr world = gangsta_host_create_world();

        public void Dispose()
        {
            gangsta_host_destroy_world(world);
        }

        /// <summary>
        /// Compares each component to four decimal places, since rotated and integrated values
        /// carry float rounding.
        /// </summary>
        private static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.Equal(expected.x, actual.x, 4);
            Assert.Equal(expected.y, actual.y, 4);
            Assert.Equal(expected.z, actual.z, 4);
        }

        [Fact]
        public void VectorsQuaternionsAndMatricesComputeAndConvert()
        {
            GaVec3 v = new GaVec3(new Vector3(2, 0, 0));
            // (2,0,0) x (0,1,0) = (0,0,2), and its dot with (2,5,0) is 4.
            Assert.Equal(new Vector3(0, 0, 2), v.crossProduct(Vector3.UnitY));
            Assert.Equal(4, v.dotProduct(new Vector3(2, 5, 0)));
            Assert.Equal(new Vector3(3, 1, 0), GaVec3.Add(v, new GaVec3(1, 1, 0)));
            v.normalise();
            Assert.Equal(1, v.length(), 5);
            // After normalising to (1,0,0), the turn onto +Z is -90 degrees about Y, which the
            // axis-angle quaternion below must match.
            Quaternion turn = v.rotationTo(Vector3.UnitZ);
            Near(Vector3.UnitZ, turn * Vector3.UnitX);

            Quaternion axisAngle = GaQuat.ToQuaternion(new GaQuat(new GaRadian(new GaDegree(-90)), Vector3.UnitY));
            Assert.Equal(turn.w, axisAngle.w, 4);
            Assert.Equal(turn.y, axisAngle.y, 4);
            // A -90-degree turn about Y has 1 at m20 and -1 at m02.
            Matrix3 m = GaMat3x3.ToMatrix3(new GaMat3x3(turn));
            Assert.Equal(1, m.m20, 4);
            Assert.Equal(-1, m.m02, 4);
            Quaternion back = GaQuat.ToQuaternion(new GaQuat(m));
            Assert.Equal(turn.y, back.y, 4);
            // Inverting a unit quaternion negates its vector part, so y flips sign.
            Assert.Equal(-turn.y, GaQuat.FromQuaternion(turn).inverse().y, 4);
            Assert.Equal(4, GaVec4.ToVector4(GaVec4.FromVector4(new Vector4(1, 2, 3, 4))).w);
        }

        [Fact]
        public void ParametersKeepTypedValuesAndListsFindThemByName()
        {
            ParameterList list = new ParameterList();
            list.add("on", new Parameter(true));
            list.add("count", new Parameter(-3));
            list.add("name", new Parameter("crate"));
            list.add("id", new Parameter(7u));
            list.add("mass", new Parameter(2.5f));
            list.add("at", new Parameter(new Vector3(1, 2, 3)));
            list.add("turn", new Parameter(new Quaternion(0, 1, 0, 0)));
            Assert.True(list.Item("on").asBool());
            Assert.Equal(-3, list.Item("count").asInt());
            Assert.Equal("crate", list.Item("name").asString());
            Assert.Equal(7u, list.Item("id").asUint());
            Assert.Equal(2.5f, list.Item("mass").asFloat());
            Assert.Equal(new Vector3(1, 2, 3), list.Item("at").asVec3());
            Assert.Equal(new Quaternion(0, 1, 0, 0), list.Item("turn").asQuat());
            Assert.Equal(Parameter.Type.GPT_QUAT, list.Item("turn").typeOf());
            // Setting an int on a float parameter changes its type as well as its value.
            list.Item("mass").setInt(4);
            Assert.Equal(Parameter.Type.GPT_INT, list.Item("mass").typeOf());

            list.remove("on");
            // A lookup of a removed name throws instead of returning null, and a null parameter is
            // refused when added.
            Assert.Throws<ApplicationException>(() => list.Item("on"));
            Assert.Throws<ArgumentNullException>(() => list.add("none", null));
            Assert.True(list.exists("count"));
            Assert.True(list.isType(ParameterList.DEFAULT_TYPE));
        }

        [Fact]
        public void BodyKeepsPoseAndVelocitiesConvertsFramesAndIntegratesForces()
        {
            Body body = new Body(gangsta_host_create_body(world), false);
            body.setPosition(new Vector3(0, 0, -10));
            body.setOrientation(Quaternion.FromAngleDegreeAxis(90, Vector3.UnitY));
            body.setLinearVelocity(new Vector3(0, 0, -1));
            // 90 degrees about Y takes local X to world -Z, so velocity (0,0,-1) reads locally as
            // (1,0,0), and local X lies at world (0,0,-11).
            Near(Vector3.UnitX, body.getRelativeLinearVelocity());
            Near(new Vector3(0, 0, -11), body.localToWorld(Vector3.UnitX));
            Near(Vector3.UnitX, body.worldToLocal(new Vector3(0, 0, -11)));

            body.setMaximumAngularVelocity(2);
            // Applied at (1,0,-10), one unit along X from the centre, the upward force also twists
            // the body about Z; the angular speed read back equals the maximum of 2 set just
            // above.
            body.applyForce(new Vector3(0, 1, 0), new Vector3(1, 0, -10));
            gangsta_host_step(world, 1);
            Near(new Vector3(0, 1, -1), body.getLinearVelocity());
            // The position moves by the new velocity, not the old: (0,0,-10) + (0,1,-1) =
            // (0,1,-11).
            Near(new Vector3(0, 1, -11), body.getPosition());
            Near(new Vector3(0, 0, 2), body.getAngularVelocity());

            body.setLinearDamping(0.5f);
            gangsta_host_step(world, 1);
            // No force is applied this step, and damping 0.5 halves (0,1,-1) to (0,0.5,-0.5).
            Near(new Vector3(0, 0.5f, -0.5f), body.getLinearVelocity());
        }

        [Fact]
        public void MaterialKeepsItsParameters()
        {
            Material material = new Material(gangsta_host_create_material(world), false);
            material.setParameter("friction", new Parameter(0.25f));
            ParameterList list = new ParameterList();
            material.getSupportedParameters(list);
            Assert.Equal(0.25f, list.Item("friction").asFloat());
            // A value changed in the list takes effect only through initialise, as the second read
            // shows.
            list.Item("restitution").setFloat(0.5f);
            material.initialise(list);
            material.getSupportedParameters(list);
            Assert.Equal(0.5f, list.Item("restitution").asFloat());

            // An unsupported parameter name and an unsupported list kind both throw.
            Assert.Throws<ApplicationException>(() => material.setParameter("colour", new Parameter(1)));
            Assert.Throws<ApplicationException>(() => material.getSupportedParameters(list, "fluid"));
        }

        [Fact]
        public void RayFindsTheNearestBodyAlongIt()
        {
            Body far = new Body(gangsta_host_create_body(world), false);
            Body near = new Body(gangsta_host_create_body(world), false);
            far.setPosition(new Vector3(0, 0, -10));
            near.setPosition(new Vector3(0, 0, -5));
            Ray ray = new Ray(gangsta_host_create_ray(world), false);
            ray.set(new Vector3(0, 0, 0), new Vector3(0, 0, -2), 20);
            Assert.True(ray.cast());
            // The nearer body at z -5 is hit half a unit short of its position, so the far one is
            // never reported.
            Near(new Vector3(0, 0, -4.5f), ray.getHitPoint());
            // The bodies are compared by native handle rather than as wrapper objects.
            Assert.Equal(Body.getCPtr(near).Handle, Body.getCPtr(ray.getHitBody()).Handle);

            // A length of 4 stops short of the surface at -4.5, so nothing is hit and the hit body
            // is null.
            ray.set(new Vector3(0, 0, 0), new Vector3(0, 0, -1), 4);
            Assert.False(ray.cast());
            Assert.Null(ray.getHitBody());
        }

        [Fact]
        public void CapabilitiesListWhatIsOnHand()
        {
            Capability caps = new Capability();
            caps.set(Capability.Code.GCC_MULTIPLE_WORLDS, false);
            caps.set(Capability.Code.GCC_MOTORISED_JOINTS, true);
            GaStringList names = caps.list();
            // Both codes that were set are listed, the false one included, while has reports the
            // stored value rather than presence.
            Assert.Equal(2, names.Count);
            Assert.Equal("GCC_MOTORISED_JOINTS", names[1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => names[2]);
            Assert.False(caps.has(Capability.Code.GCC_MULTIPLE_WORLDS));
        }

        [Fact]
        public void EntityInformerReadsTheEntity()
        {
            OgreDotNet.Entity entity = new OgreDotNet.Root().CreateSceneManager(OgreDotNet.SceneManagerType.ST_GENERIC).CreateEntity("crate", "crate.mesh");
            // The translation (5,0,0) plays no part in size or radius; only the scale (2,1,1)
            // does.
            OgreDotNet.OgreMatrix4 stretch = OgreDotNet.OgreMatrix4.MakeTransform(new Vector3(5, 0, 0), new Vector3(2, 1, 1), Quaternion.Identity);
            Ogre_EntityInformer informer = new Ogre_EntityInformer(entity, stretch);
            Near(new Vector3(2, 1, 1), informer.getSize());
            // The radius is half the diagonal of the 2 by 1 by 1 box: sqrt(4 + 1 + 1) / 2.
            Assert.Equal((float)Math.Sqrt(6) / 2, informer.getRadius(), 4);
            Assert.Equal(24u, informer.getVertexCount());
            Assert.Equal(36u, new Ogre_EntityInformer(entity).getSubIndexCount(0));
        }
    }
}
