// Stand-in for the parts of Windows kernel32 that Module1 calls: global memory from the heap in
// Crt.cs, files and file mappings through .NET, and folder creation.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace ASD_CPP2C;

internal partial class Module1
{
    private static readonly Dictionary<int, IDisposable> Handles = new Dictionary<int, IDisposable>();
    private static int lastHandle;

    internal static unsafe void* GlobalAlloc(uint flags, uint bytes)
    {
        void* block = HeapAlloc(bytes);
        if (block != null && (flags & 0x40) != 0)
        {
            new Span<byte>(block, (int)bytes).Clear();
        }
        return block;
    }

    internal static unsafe void* GlobalLock(void* hMem)
    {
        return hMem;
    }

    internal static unsafe int GlobalUnlock(void* hMem)
    {
        return 0;
    }

    internal static unsafe void* GlobalFree(void* hMem)
    {
        delete(hMem, 0);
        return null;
    }

    private static unsafe void* AddHandle(IDisposable target)
    {
        lock (Handles)
        {
            Handles[++lastHandle] = target;
            return (void*)lastHandle;
        }
    }

    /// <summary>
    /// The access and flags arguments are ignored and the file is always opened for reading and
    /// writing, unlike CreateFileW on Windows, which grants only the access asked for.
    /// </summary>
    internal static unsafe void* CreateFileW(char* path, uint access, uint share, void* sec, uint disposition, uint flags, void* template)
    {
        try
        {
            return AddHandle(new FileStream(new string(path), (FileMode)disposition, FileAccess.ReadWrite, (FileShare)share));
        }
        catch (Exception)
        {
            return (void*)-1;
        }
    }

    /// <summary>
    /// The protection and name are ignored here, while Windows applies the page protection and can
    /// share a named mapping.
    /// </summary>
    internal static unsafe void* CreateFileMappingW(void* file, void* sec, uint protect, uint sizeHigh, uint sizeLow, char* name)
    {
        try
        {
            FileStream stream;
            lock (Handles)
            {
                stream = (FileStream)Handles[(int)file];
            }
            // As on Windows, a size below the file's leaves the file as it is (.NET refuses it).
            long capacity = Math.Max(((long)sizeHigh << 32) | sizeLow, stream.Length);
            return AddHandle(MemoryMappedFile.CreateFromFile(stream, null, capacity, MemoryMappedFileAccess.ReadWrite, HandleInheritability.None, true));
        }
        catch (Exception)
        {
            return null;
        }
    }

    internal static unsafe int CloseHandle(void* hObject)
    {
        IDisposable target;
        lock (Handles)
        {
            if (!Handles.Remove((int)hObject, out target))
            {
                return 0;
            }
        }
        target.Dispose();
        return 1;
    }

    internal static unsafe int DeleteFileW(char* path)
    {
        string file = new string(path);
        if (!File.Exists(file))
        {
            return 0;
        }
        File.Delete(file);
        return 1;
    }

    internal static unsafe int CreateDirectoryA(sbyte* path, void* sec)
    {
        // A trailing separator names the same folder, as on Windows.
        string folder = Path.TrimEndingDirectorySeparator(new string(path));
        if (Directory.Exists(folder) || File.Exists(folder) || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(folder))))
        {
            return 0;
        }
        Directory.CreateDirectory(folder);
        return 1;
    }
}
