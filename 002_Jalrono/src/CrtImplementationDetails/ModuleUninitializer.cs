/*
 * Keeps one stack of cleanup handlers and calls them when the current application domain unloads
 * or the process exits. The static constructor creates the single instance, and its private
 * constructor subscribes SingletonDomainUnload to both events. Callers register handlers through
 * AddHandler on _ModuleUninitializer. One static lock guards both pushing and running, so a
 * registration cannot interleave with a run.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    // Runs the registered handlers when the domain unloads or the process exits.
    internal class ModuleUninitializer : Stack
    {
		#region Instance Methods
        [System.Security.SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
            bool lockTaken = false;

			#region Non-interruptable Try-Block
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken becomes true only once the monitor is actually held, so the finally
                // block releases only a lock this call owns.
                Monitor.Enter(ModuleUninitializer.lockObject, ref lockTaken);

				// Prepares the handler ahead of time so it can later run inside the constrained
				// region at shutdown.
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.lockObject);
                }
			}
			#endregion Non-interruptable Try-Block
		}
		#endregion Instance Methods

        #region Class methods
        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }
		#endregion Class methods

        #region Fields
        static internal ModuleUninitializer _ModuleUninitializer;
		
        static private object lockObject = new object();
		#endregion Fields

        #region Instance Constructors
        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer() :
            base()
        {
            // Register both a domain unload event handler as well as a process exit handler
            EventHandler handler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
		#endregion Instance Constructors

        #region Instance Methods
        [PrePrepareMethod]
		[System.Security.SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;

			#region Non-interruptable Try-Block
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.lockObject, ref lockTaken);

				// Stack enumeration runs from the last pushed handler to the first, so handlers
				// run in reverse order of registration. Nothing is popped, so if both events fire,
				// the second walk calls the same handlers again. An exception from a handler ends
				// the loop and leaves through the finally block, which still releases the lock.
				foreach (EventHandler handler in this)
				{
					handler(source, arguments);
				}
			}
			finally
			{
				if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.lockObject);
                }
			}
			#endregion Non-interruptable Try-Block
		}
		#endregion Instance Methods
    }
}
