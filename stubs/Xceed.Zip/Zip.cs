// Stand-in for the outside zip library's archive classes (Xceed.Zip), written from how the callers
// use them. The library's licence check stays in force: no licence key is valid here, so every
// archive operation refuses with a LicenseException, as the library does without a licence.
using System;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    /// <summary>Thrown by an archive operation when no valid licence key has been set.</summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message) { }
    }

    /// <summary>Holds the licence key the archive operations check.</summary>
    public static class Licenser
    {
        private static string licenseKey = string.Empty;

        /// <summary>The key is kept as given; no key unlocks anything in this stand-in.</summary>
        public static string LicenseKey
        {
            get { return licenseKey; }
            set { licenseKey = value ?? string.Empty; }
        }

        /// <summary>No key is recognised as valid.</summary>
        private static bool IsKeyValid(string key)
        {
            return false;
        }

        /// <summary>Refuses the operation unless a valid licence key was set.</summary>
        internal static void Demand()
        {
            if (!IsKeyValid(licenseKey))
                throw new LicenseException(licenseKey.Length == 0
                    ? "No licence key has been set for the zip component."
                    : "The licence key set for the zip component is not valid.");
        }
    }

    /// <summary>A zip file seen as a folder tree. Every operation needs a licence.</summary>
    public class ZipArchive
    {
        private readonly AbstractFile zipFile;

        public ZipArchive(AbstractFile zipFile)
        {
            Licenser.Demand();
            this.zipFile = zipFile;
        }

        public void BeginUpdate()
        {
            Licenser.Demand();
        }

        public void EndUpdate()
        {
            Licenser.Demand();
        }

        /// <summary>Returns the folder of the archive at the given path.</summary>
        public AbstractFolder GetFolder(string path)
        {
            Licenser.Demand();
            return new ZippedFolder(this, path);
        }

        /// <summary>Extracts the archive's files into the destination folder.</summary>
        public void CopyFilesTo(AbstractFolder destinationFolder, bool recursive, bool replaceExistingFiles)
        {
            Licenser.Demand();
        }
    }

    /// <summary>A folder inside a zip archive. Every operation needs a licence.</summary>
    public class ZippedFolder : AbstractFolder
    {
        private readonly ZipArchive archive;
        private readonly string path;

        internal ZippedFolder(ZipArchive archive, string path)
        {
            Licenser.Demand();
            this.archive = archive;
            this.path = path;
        }

        public override string Name
        {
            get { return path.TrimEnd('\\', '/'); }
        }

        protected internal override AbstractFile ReceiveFile(AbstractFile source, bool replaceExistingFiles)
        {
            Licenser.Demand();
            return null;
        }
    }
}
