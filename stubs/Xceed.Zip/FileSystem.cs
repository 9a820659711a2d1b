// Stand-in for the outside zip library's file-system classes (Xceed.FileSystem), written from how
// the callers use them. Disk files, disk folders and stream files need no licence and do real work.
using System;
using System.IO;

namespace Xceed.FileSystem
{
    /// <summary>A file that can be opened for reading and copied into a folder.</summary>
    public abstract class AbstractFile
    {
        public abstract string Name { get; }

        /// <summary>Opens the content for reading from its start.</summary>
        protected internal abstract Stream OpenContent();

        /// <summary>Copies this file into the folder under the same name.</summary>
        public AbstractFile CopyTo(AbstractFolder destinationFolder, bool replaceExistingFiles)
        {
            if (destinationFolder == null)
                throw new ArgumentNullException("destinationFolder");
            return destinationFolder.ReceiveFile(this, replaceExistingFiles);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A folder that files can be copied into.</summary>
    public abstract class AbstractFolder
    {
        public abstract string Name { get; }

        /// <summary>Writes the content of source into this folder under source's name.</summary>
        protected internal abstract AbstractFile ReceiveFile(AbstractFile source, bool replaceExistingFiles);

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A file on disk.</summary>
    public class DiskFile : AbstractFile
    {
        private readonly string fullName;

        public DiskFile(string fullName)
        {
            if (fullName == null)
                throw new ArgumentNullException("fullName");
            this.fullName = fullName;
        }

        public string FullName { get { return fullName; } }

        public override string Name { get { return Path.GetFileName(fullName); } }

        public bool Exists { get { return File.Exists(fullName); } }

        public Stream OpenRead(FileShare share)
        {
            return new FileStream(fullName, FileMode.Open, FileAccess.Read, share);
        }

        protected internal override Stream OpenContent()
        {
            return OpenRead(FileShare.Read);
        }
    }

    /// <summary>A folder on disk; it is created when the first file is copied into it.</summary>
    public class DiskFolder : AbstractFolder
    {
        private readonly string fullName;

        public DiskFolder(string fullName)
        {
            if (fullName == null)
                throw new ArgumentNullException("fullName");
            this.fullName = fullName;
        }

        public string FullName { get { return fullName; } }

        public override string Name { get { return Path.GetFileName(fullName.TrimEnd('\\', '/')); } }

        public bool Exists { get { return Directory.Exists(fullName); } }

        protected internal override AbstractFile ReceiveFile(AbstractFile source, bool replaceExistingFiles)
        {
            Directory.CreateDirectory(fullName);
            string target = Path.Combine(fullName, source.Name);
            if (File.Exists(target) && !replaceExistingFiles)
                throw new IOException("The file " + target + " already exists.");
            using (Stream input = source.OpenContent())
            using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
            {
                input.CopyTo(output);
            }
            return new DiskFile(target);
        }
    }

    /// <summary>A file whose content is an open stream, read from its current position.</summary>
    public class StreamFile : AbstractFile
    {
        private readonly Stream stream;
        private readonly string name;

        public StreamFile(Stream stream, string name)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            this.stream = stream;
            this.name = name;
        }

        public override string Name { get { return name; } }

        protected internal override Stream OpenContent()
        {
            // The caller owns the stream: hand out a view that leaves it open.
            return new NonClosingStream(stream);
        }

        private sealed class NonClosingStream : Stream
        {
            private readonly Stream inner;
            public NonClosingStream(Stream inner) { this.inner = inner; }
            public override bool CanRead { get { return inner.CanRead; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }
}
