// Stand-in for Java.IO.FileOutputStream, OutputStream and FileWriter of Mono.Android: byte and text
// output to a file (replacing it, or appending when asked).
using System;
using System.IO;

namespace Java.IO
{
    public abstract class OutputStream : Java.Lang.Object
    {
        public abstract void Write(byte[] buffer);

        public virtual void Flush()
        {
        }

        public virtual void Close()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
        }
    }

    public class FileOutputStream : OutputStream
    {
        private readonly FileStream flujo;

        public FileOutputStream(string name) : this(name, false)
        {
        }

        public FileOutputStream(string name, bool append)
        {
            flujo = new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
        }

        public FileOutputStream(File file) : this(file.AbsolutePath, false)
        {
        }

        public FileOutputStream(File file, bool append) : this(file.AbsolutePath, append)
        {
        }

        public override void Write(byte[] buffer) => flujo.Write(buffer, 0, buffer.Length);

        public void Write(byte[] buffer, int offset, int count) => flujo.Write(buffer, offset, count);

        public override void Flush() => flujo.Flush();

        public override void Close() => flujo.Dispose();
    }

    public class FileWriter : Java.Lang.Object
    {
        private readonly StreamWriter escritor;

        public FileWriter(string fileName) : this(fileName, false)
        {
        }

        public FileWriter(string fileName, bool append)
        {
            escritor = new StreamWriter(fileName, append);
        }

        public FileWriter(File file) : this(file.AbsolutePath, false)
        {
        }

        public FileWriter(File file, bool append) : this(file.AbsolutePath, append)
        {
        }

        public void Write(string str) => escritor.Write(str);

        public void Flush() => escritor.Flush();

        public void Close() => escritor.Dispose();

        protected override void Dispose(bool disposing)
        {
            if (disposing) escritor.Dispose();
        }
    }
}
