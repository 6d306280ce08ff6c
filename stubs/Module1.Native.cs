// Stand-in for the Windows API and C runtime calls of Module1 (kernel32's GetCurrentProcess,
// SetPriorityClass, GlobalFree and ExitProcess, the C runtime's new and free), which Mono on Linux
// doesn't have: each hands on to the .NET call that does the same work.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

public static unsafe partial class Module1
{
    public static void* @new(uint size)
    {
        return (void*)Marshal.AllocHGlobal((int)size);
    }

    public static void free(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    public static void GlobalFree(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    public static Process GetCurrentProcess()
    {
        return Process.GetCurrentProcess();
    }

    /// <summary>0x4000 is BELOW_NORMAL_PRIORITY_CLASS, the value of ProcessPriorityClass.BelowNormal.</summary>
    public static bool SetPriorityClass(Process process, int priorityClass)
    {
        process.PriorityClass = (ProcessPriorityClass)priorityClass;
        return true;
    }

    [DllImport("libc")]
    private static extern void _exit(int status);

    /// <summary>Ends the process at once, running no finalizers.</summary>
    public static void ExitProcess(int exitCode)
    {
        _exit(exitCode);
    }
}
