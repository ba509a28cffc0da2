// Example for 008 GangstaDotNet: plays the host that the bindings leave out. The native stand-in's
// host calls make a world with a body, a material and a ray; 008's classes do the rest.
using System;
using System.Runtime.InteropServices;
using GangstaDotNet;
using Math3D;

namespace PelbeVex.Examples.Gangsta
{
    /// <summary>
    /// Runs one demonstration of the GangstaDotNet classes against a world built by the native host
    /// functions. Main asks the host for a world and then for a body, a material and a ray in it,
    /// and wraps each handle in its managed class. After that it uses only those classes, except
    /// for stepping and destroying the world. The body is set up through a ParameterList filled for
    /// its first supported type, then given motion and stepped for one simulated second. The
    /// material and the two ray casts follow, and the world is destroyed after every other call.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Host entry points in the same native library as the bindings; each create call below
        /// takes the handle from gangsta_host_create_world, so that call has to come first.
        /// </summary>
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_world();
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_body(IntPtr world);
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_material(IntPtr world);
        [DllImport("GangstaBindings")] static extern IntPtr gangsta_host_create_ray(IntPtr world);
        [DllImport("GangstaBindings")] static extern void gangsta_host_step(IntPtr world, float seconds);
        [DllImport("GangstaBindings")] static extern void gangsta_host_destroy_world(IntPtr world);

        /// <summary>
        /// Prints each component with two decimals, so a position of (0, 0, -10) shows as (0.00,
        /// 0.00, -10.00).
        /// </summary>
        static string Show(Vector3 v)
        {
            return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
        }

        static void Main()
        {
            IntPtr world = gangsta_host_create_world();
            Body body = new Body(gangsta_host_create_body(world), false);
            Material material = new Material(gangsta_host_create_material(world), false);
            Ray ray = new Ray(gangsta_host_create_ray(world), false);

            GaStringList types = new GaStringList();
            body.getSupportedTypes(types);
            ParameterList prmlist = new ParameterList();
            // Fills the list with the parameters of the first type the body reports, and types[0]
            // needs at least one type to have come back.
            body.getSupportedParameters(prmlist, types[0]);
            prmlist.Item("mass").setFloat(2);
            prmlist.Item("radius").setFloat(1);
            body.initialise(prmlist);
            // After initialise, the one-argument call is made on the same list, and the values
            // printed next are read from that list.
            body.getSupportedParameters(prmlist);
            Console.WriteLine("body type {0}: mass {1}, radius {2}", prmlist.getType(), prmlist.Item("mass").asFloat(), prmlist.Item("radius").asFloat());
            // Any ApplicationException raised while looking up this name is caught and printed, so
            // the rest of the run still happens.
            try
            {
                prmlist.Item("colour");
            }
            catch (ApplicationException e)
            {
                Console.WriteLine("unknown parameter: " + e.Message);
            }

            body.setPosition(new Vector3(0, 0, -10));
            // For 90 degrees about Y, the half angle is 45 degrees, which gives w = cos 45° ≈ 0.71
            // and y = sin 45° ≈ 0.71, with x and z at 0.
            body.setOrientation(Quaternion.FromAngleDegreeAxis(90, Vector3.UnitY));
            body.setLinearVelocity(new Vector3(1, 0, 0));
            body.setLinearDamping(0.1f);
            // The force and the torque are set before the stepping loop, which is the only place
            // the world advances in this run.
            body.applyForce(new Vector3(0, 20, 0));
            body.applyRelativeTorque(new Vector3(0, 0, 0.8f));
            // Ten steps of 0.1 s advance the world by 1 s in all, which is what the "after 1 s"
            // line reports.
            for (int i = 0; i < 10; i++)
                gangsta_host_step(world, 0.1f);
            Quaternion q = body.getOrientation();
            Console.WriteLine("after 1 s: position {0}, orientation ({1:0.00}, {2:0.00}, {3:0.00}, {4:0.00})", Show(body.getPosition()), q.w, q.x, q.y, q.z);
            Console.WriteLine("velocity {0}, in the body's frame {1}", Show(body.getLinearVelocity()), Show(body.getRelativeLinearVelocity()));
            Console.WriteLine("angular velocity {0}, in the body's frame {1}", Show(body.getAngularVelocity()), Show(body.getRelativeAngularVelocity()));
            Console.WriteLine("body point (1, 0, 0) is at {0}; world origin is at {1} in the body", Show(body.localToWorld(Vector3.UnitX)), Show(body.worldToLocal(new Vector3(0, 0, 0))));

            material.setParameter("friction", new Parameter(0.25f));
            material.getSupportedParameters(prmlist);
            Console.WriteLine("material friction {0}, restitution {1}", prmlist.Item("friction").asFloat(), prmlist.Item("restitution").asFloat());

            // Aims from the world origin toward the body's current position, with 100 as the third
            // argument; the hit body is read only when cast returns true.
            ray.set(new Vector3(0, 0, 0), body.getPosition(), 100);
            if (ray.cast())
                Console.WriteLine("ray hits the body at {0} (body at {1})", Show(ray.getHitPoint()), Show(ray.getHitBody().getPosition()));
            // This cast points along +Z, the opposite side from where the body was placed at z =
            // -10.
            ray.set(new Vector3(0, 0, 0), new Vector3(0, 0, 1), 100);
            Console.WriteLine("ray the other way hits: {0}", ray.cast());

            // Comes last, after every call on body, material and ray.
            gangsta_host_destroy_world(world);
        }
    }
}
