/*
 * Declares an internal, single-use, assembly-level attribute in System.Reflection that stores a
 * file version string and rejects null in its constructor.
 */
namespace System.Reflection {

    [global::System.AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    internal class AssemblyFileVersionAttribute : Attribute {

        public AssemblyFileVersionAttribute(string version) {
            if (version == null) {
                throw new ArgumentNullException("version");
            }

            Version = version;
        }

        public string Version {
            get;
            private set;
        }
    }
}
