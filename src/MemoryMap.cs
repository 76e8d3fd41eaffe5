using System.Runtime.InteropServices;

namespace WindowGrid
{
    /// <summary>
    /// A shared memory block that holds one T. Data is a field, so its members are set in place
    /// before Write.
    /// </summary>
    public class MemoryMap<T> : Memory where T : struct
    {
        public T Data;

        public MemoryMap(string id) : base(id, Marshal.SizeOf(typeof(T)))
        {
        }

        public void Write()
        {
            Write(ref Data);
        }
    }

    #region Layouts read by the native hooks
    [StructLayout(LayoutKind.Sequential)]
    public struct SettingsMemory
    {
        public int GridX;
        public int GridY;
        public int InputSize;
        public int GridWindow;
    }

    /// <summary>
    /// 8 bytes: the 64-byte input block holds 8 bindings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct InputMemory
    {
        public int Input;
        public short Modifier;
        public short Command;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct GridWindowMemory
    {
        public int GridX;
        public int GridY;
        public bool RadialGradient;
        public float BlurRadius;
        public bool FillWindow;
        public float Opacity;
        public int ColorLine;
        public int ColorStart;
        public int ColorEnd;
    }
    #endregion
}
