// Stand-in for the C++/CLI runtime's module start and unload that were compiled into the kernel
// assembly: the startup state and flags Module1 reads, the module's static initialization, the
// unload-handler list and the module-load exceptions. Written from their callers in Module1.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }

internal class ModuleLoadException : Exception
{
    internal ModuleLoadException(string message) : base(message) { }

    internal ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
    internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
        : base(message, innerException)
    {
        NestedException = nestedException;
    }

    internal Exception NestedException { get; }
}

// Runs its handlers, last added first, when the app domain unloads or the process exits.
internal sealed class ModuleUninitializer
{
    internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

    private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

    private ModuleUninitializer()
    {
        AppDomain.CurrentDomain.DomainUnload += Run;
        AppDomain.CurrentDomain.ProcessExit += Run;
    }

    internal void AddHandler(EventHandler handler)
    {
        lock (handlers)
        {
            handlers.Push(handler);
        }
    }

    private void Run(object sender, EventArgs e)
    {
        lock (handlers)
        {
            while (handlers.Count > 0)
            {
                handlers.Pop()(sender, e);
            }
        }
    }
}

internal partial class Module1
{
    internal static bool aqd;   // module initialized
    internal static bool aqf;   // default domain initialized
    internal static bool aqj;   // native CRT started by this module
    internal static bool aqm;   // native part initialized
    internal static int aqg;    // app domains initialized
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    // The module's start.
    static unsafe Module1()
    {
        LanguageSupport languageSupport = default;
        try
        {
            InitializeDefaultAppDomain(&languageSupport);
            InitializeUninitializer(&languageSupport);
            Interlocked.Increment(ref aqg);
            aqh = 1;
            aqd = true;
        }
        catch (Exception e)
        {
            ThrowModuleLoadException((string)((GCHandle)new IntPtr(*(int*)&languageSupport)).Target, e);
        }
        finally
        {
            ((GCHandle)new IntPtr(*(int*)&languageSupport)).Free();
        }
    }

    // Keeps the message a failed start reports, in the LanguageSupport's 4-byte field.
    internal static unsafe void cqr(tf* self, string message)
    {
        if (*(int*)self == 0)
        {
            *(int*)self = (int)((IntPtr)GCHandle.Alloc(message)).ToPointer();
        }
        else
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
            handle.Target = message;
        }
    }

    // Initializes the default domain: its native part runs on the platform's own C runtime.
    internal static void cpt()
    {
        if (!aqf)
        {
            aqm = true;
            aqf = true;
        }
    }

    // Is this the default domain?
    internal static bool cpp()
    {
        return AppDomain.CurrentDomain.IsDefaultAppDomain();
    }

    // Does this module have a native part to initialize?
    internal static bool cpq()
    {
        return true;
    }

    // The last domain is gone.
    internal static unsafe void cqk()
    {
        UninitializeDefaultDomain(null);
    }
}
