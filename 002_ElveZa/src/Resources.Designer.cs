namespace ElveZa {
    using System;
    using System.Reflection;


    /// <summary>
    ///   A strongly-typed resource class.
    /// </summary>
    [InitializeResourcesAttribute()]
    internal class Resources : ElveZa.AcquityResources {
        private const String name = "AcquityServer";
#pragma warning disable 0414
        private static global::System.Resources.ResourceManager rm = null;
        private static Assembly assy = null;
#pragma warning restore 0414

        public static void Initialize(Assembly a) {
            if (rm == null) {
                assy = a;
                rm = ElveZa.AcquityResources.Initialize(name, assy);
            }
        }

        /// <summary>
        ///   The actual implementation for Get in the ACQUITY
        ///   resources classes
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        public static string GetString(string resourceName) {
            Initialize(System.Reflection.Assembly.GetExecutingAssembly());
            return GetString(resourceName, name, assy, ref rm);
        }
    }
}
