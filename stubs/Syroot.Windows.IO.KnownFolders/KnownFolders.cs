// Stand-in for Syroot.Windows.IO.KnownFolders: KnownFolders.Downloads.Path is the current user's
// Downloads folder, asked of Windows' shell.
using System;
using System.Runtime.InteropServices;

namespace Syroot.Windows.IO;

public static class KnownFolders
{
    public static KnownFolder Downloads { get; } = new(new Guid("374DE290-123F-4565-9164-39C4925E467B"));
}

public class KnownFolder(Guid id)
{
    public string Path => SHGetKnownFolderPath(id, 0, IntPtr.Zero);

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = false)]
    private static extern string SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid id, uint flags,
        IntPtr token);
}
