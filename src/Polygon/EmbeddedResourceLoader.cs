using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using App.Localization;

namespace Polygon
{
    /// <summary>
    /// Hidden strings, the assembly resolver and the small math wrappers used by the plug-in.
    /// </summary>
    internal static class EmbeddedResourceLoader
    {
        private static readonly object resolverLock = new object();
        private static bool resolverInstalled;

        /// <summary>
        /// The plug-in's strings are hidden and are not decoded: the id is returned as text.
        /// </summary>
        internal static string DecodeString(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Installs, once per process, a resolver that loads a requested assembly from this
        /// assembly's manifest resource of that name, when there is one.
        /// </summary>
        internal static void InitializeResolver()
        {
            lock (resolverLock)
            {
                if (resolverInstalled)
                {
                    return;
                }
                resolverInstalled = true;
                UiHelpers.GetCurrentDomain(3, 5).AssemblyResolve += ResolveAssembly;
            }
        }

        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            // PolygonEditMode's wrappers are not used here: that class derives from the host's
            // EditMode, so touching it could ask this resolver for the host again.
            string resource = new AssemblyName(args.Name).Name + ".dll";
            using (Stream stream = UiHelpers.OpenResourceStream(typeof(EmbeddedResourceLoader).Assembly, resource, 21, 23))
            {
                if (stream == null)
                {
                    return null;
                }
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    return LocalizedStrings.LoadAssembly(reader.ReadBytes((int)stream.Length), null, null, 41, 47);
                }
            }
        }

        /// <summary>
        /// key1 XOR key2 picks the function: 24 Abs, 25 Sqrt, 26 Cos, 27 Sin. Any other result
        /// returns the value unchanged.
        /// </summary>
        internal static double ApplyMathFunction(double value, int key1, int key2)
        {
            switch (key2 ^ key1)
            {
            case 24:
                return Math.Abs(value);
            case 25:
                return Math.Sqrt(value);
            case 26:
                return Math.Cos(value);
            case 27:
                return Math.Sin(value);
            }
            return value;
        }

        internal static int GetSign(double value, int key1, int key2)
        {
            return Math.Sign(value);
        }
    }
}
