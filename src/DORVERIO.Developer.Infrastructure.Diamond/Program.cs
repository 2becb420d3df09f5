using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Principal;

namespace DORVERIO.Developer.Infrastructure.Diamond
{
    static class Program
    {
        
        static IpcChannel _ipcServer;
        static int _parentProcessId;

        [MTAThread]
        static void Main(string[] args)
        {
            // args[0] is the parent process id, args[1] the URI DiamondProxy is published under.
            // With fewer arguments the host only cleans up and exits.
            if (args.Length >= 2)
            {
                if (string.IsNullOrEmpty(args[0]) || string.IsNullOrEmpty(args[1]))
                {
                    return;
                }
                // Drops channels registered earlier so the new pipe is the only one.
                foreach (var ch in ChannelServices.RegisteredChannels)
                {
                    ChannelServices.UnregisterChannel(ch);
                }

                // Ipc channel gets the Id of the current process so we don't have to pass
                // it as a parameter, and there are less possibilities of not getting the object.
                // Access to the pipe is limited to the account running this process, which is the
                // session owner that launched it.
                IDictionary channelProperties = new Hashtable();
                channelProperties["portName"] = Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture);
                channelProperties["exclusiveAddressUse"] = true;
                using (var identity = WindowsIdentity.GetCurrent())
                {
                    channelProperties["authorizedGroup"] = identity.Name;
                }
                _ipcServer = new IpcChannel(channelProperties, null, null);
                // Do not secure the channel, since we are not implementing tcp channels and security
                // already exists at the session level. The session owner should be the only person with
                // rights to launch the process in the first place.
                ChannelServices.RegisterChannel(_ipcServer, false);

                // Singleton mode: every client call reaches the same DiamondProxy instance.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(DiamondProxy), args[1], WellKnownObjectMode.Singleton);
                // A non-numeric id throws here, after the service is already published.
                _parentProcessId = int.Parse(args[0], CultureInfo.InvariantCulture);

                // Polls in 2-second waits; leaves when the proxy reports it has finished or the
                // parent is gone.
                while (IsParentAlive() && !DiamondProxy.WaitFinished(2000))
                {
                }
            }
            CleanUpProcess();
            if (!IsParentAlive()) // the IDE has ended: Mono would wait for the engine's own thread (a running or paused job), which .NET leaves behind
                Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Any failure to look the process up, such as an id no longer in use, counts as not alive.
        /// </summary>
        private static bool IsParentAlive()
        {
            bool result = true;
            try
            {
                result = !Process.GetProcessById(_parentProcessId).HasExited; // under Mono GetProcessById still finds a process that has ended
            }
            catch
            {
                result = false;
            }
            return result;
        }
        
        private static void CleanUpProcess()
        {
            try
            {
                ChannelServices.UnregisterChannel(_ipcServer);
            }
            catch (Exception ex)
            {
                EventLog.WriteEntry(
                    "Diamond Remoting Host",
                    ex.Message,
                    EventLogEntryType.Error);
            }
        }
    }
}
