/*
 * Shares bytes between processes through a named memory-mapped file, 64 bytes by default, created
 * or opened read-write. Every read and write goes through one view accessor at offset 0, except
 * WriteArrayElement, which offsets by index times marshalled struct size.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Runtime.InteropServices;

namespace WindowGrid {
    public class Memory : IDisposable {
        private MemoryMappedFile _Mem;
        private MemoryMappedViewAccessor _View;

        /// <summary>
        /// An existing mapping with the same name is opened rather than replaced.
        /// </summary>
        public Memory(string id = "WindowGridMapping", long cap = 64) {
            _Mem = MemoryMappedFile.CreateOrOpen(id, cap, MemoryMappedFileAccess.ReadWrite);
            _View = _Mem.CreateViewAccessor();
        }

        protected virtual void Dispose(bool disposing) {
            if (_View != null) {
                _View.Dispose();
                _View = null;
            }
            if (_Mem != null) {
                _Mem.Dispose();
                _Mem = null;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Write(int data) {
            _View.Write(0, data);
        }

        public int ReadInt() {
            int output = 0;
            _View.Read(0, out output);
            return output;
        }

        public void Write(string data) {
            // Writes UTF-8 bytes with no length or terminator, so a shorter string leaves the
            // previous tail in place.
            var bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(data));
            _View.WriteArray(0, bytes, 0, bytes.Length);
        }

        public void Write(byte[] data, int length) {
            _View.WriteArray(0, data, 0, length);
        }

        public void Read<T>(ref T obj) where T : struct {
            _View.Read(0, out obj);
        }

        public void Write<T>(ref T obj) where T : struct {
            _View.Write(0, ref obj);
        }

        public void WriteArrayElement<T>(int pos, ref T obj) where T : struct {
            // With an 8-byte struct, pos 3 writes at byte 24.
            _View.Write(pos * Marshal.SizeOf(default(T)), ref obj);
        }

    }
}
