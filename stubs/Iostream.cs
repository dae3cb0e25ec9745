// Stand-in for the C++ iostreams of the program that uses Module1: a stream object (std.basic_ostream_char,
// std.basic_ostream_wchar_t) holds a POSIX file descriptor in its first int, and output is written to it.
using System.Runtime.InteropServices;
using System.Text;

namespace ASD_CPP2C;

internal partial class Module1
{
    [DllImport("libc")]
    private static extern unsafe nint write(int fd, byte* buf, nuint count);

    internal static unsafe std.basic_ostream_char* _Insert_string(std.basic_ostream_char* os, sbyte* p, uint count)
    {
        write(*(int*)os, (byte*)p, count);
        return os;
    }

    internal static unsafe std.basic_ostream_wchar_t* _Insert_string(std.basic_ostream_wchar_t* os, char* p, uint count)
    {
        byte[] text = Encoding.UTF8.GetBytes(new string(p, 0, (int)count));
        fixed (byte* bytes = text)
        {
            write(*(int*)os, bytes, (nuint)text.Length);
        }
        return os;
    }
}
