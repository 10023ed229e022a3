/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. The static constructor builds the single instance, and that
 * instance's constructor subscribes its own handler to both events. AddHandler pushes callbacks
 * under a shared lock, and the unload handler replays them under the same lock, newest first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    // システムのunloadの直前で呼ぶためのclass
    internal class ModuleUninitializer : Stack
    {
        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Created in the static constructor, so the event subscriptions made by the instance
            // constructor happen once, on first use of the type.
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }
        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler singletonDomainUnload = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += singletonDomainUnload;
            // Both events share one delegate instance that points at SingletonDomainUnload.
            AppDomain.CurrentDomain.ProcessExit += singletonDomainUnload;
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken becomes true only when the lock is really acquired, so the finally
                // block releases it only in that case.
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Prepares the handler for constrained execution when it is registered, so that
                // work is already done when the handler is called at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // A Stack enumerates from top to bottom, so handlers run in reverse order of
                // registration: if A is added and then B, B runs before A.
                IEnumerator enumerator = base.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        EventHandler current = (EventHandler)enumerator.Current;
                        // If a handler throws, the loop ends and the remaining handlers are
                        // skipped; the exception leaves only after both finally blocks have run,
                        // so the enumerator is disposed and the lock is released.
                        current(source, arguments);
                    }
                    return;
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
        internal static ModuleUninitializer _ModuleUninitializer;

        private static object @lock = new object();
    }

}
