/*
 * Forwards job control from DiamondProxy and DiamondUser to the exports of DiamondInt.dll.
 * RegisterUser3 hands the engine a callback table and returns the uint id that every other call
 * takes to name that registration. ExecuteJob starts a job under that id, the pause, continue,
 * cancel and acknowledge calls steer it, and UnregisterUser ends it. The wrappers add no checks of
 * their own and only pass their arguments through.
 */
using System.Runtime.InteropServices;

namespace DORVERIO.Developer.Infrastructure.Diamond
{
    public static class DiamondIntegration
    {
        internal static void SelectJobVariables(uint userId, string key, bool ext)
        {
            NativeMethods.SelectJobVariables(userId, key, ext);
        }
        
        internal static void ExecuteJob(uint userId, string jobData, string jobName)
        {
            NativeMethods.ExecuteJobWithName(userId, jobData, jobName);
        }

        internal static void ContinueJob(uint userId)
        {
            NativeMethods.ContinueJob(userId);
        }

        internal static void CancelJob(uint userId)
        {
            NativeMethods.CancelJob(userId);
        }

        internal static void PauseJob(uint userId)
        {
            NativeMethods.PauseJob(userId);
        }

        internal static void EndPauseJob(uint userId)
        {
            NativeMethods.EndPauseJob(userId);
        }

        internal static void AcknowledgeError(uint userId)
        {
            NativeMethods.AcknowledgeError(userId);
        }

        /// <summary>
        /// The struct is passed by reference, so its delegates are marshalled as function pointers
        /// during the call. The caller must keep those delegates reachable for as long as the
        /// engine may call them, which DiamondProxy does through its _callBack field.
        /// </summary>
        internal static uint RegisterUser3(ref DiamondCallback Callback)
        {
            return NativeMethods.RegisterUser3(ref Callback);
        }

        internal static void UnregisterUser(uint userId)
        {
            NativeMethods.UnregisterUser(userId);
        }

        private static class NativeMethods
        {
            /// <summary>
            /// Every import below names this library, which is resolved through the normal DLL
            /// search the first time an import is called.
            /// </summary>
            private const string _dll = "DiamondInt.dll";

            [DllImport(_dll, EntryPoint = "SelectJobVariables")]
            internal static extern void SelectJobVariables(uint userId,[MarshalAs(UnmanagedType.LPWStr)]string key,[MarshalAs(UnmanagedType.Bool)]bool ext);

            [DllImport(_dll, EntryPoint="ExecuteJobWithName")]
            internal static extern void ExecuteJobWithName(uint userId,[MarshalAs(UnmanagedType.LPWStr)]string jobData,[MarshalAs(UnmanagedType.LPWStr)]string jobName);

            [DllImport(_dll, EntryPoint="ContinueJob")]
            internal static extern void ContinueJob(uint userId);

            [DllImport(_dll, EntryPoint="CancelJob")]
            internal static extern void CancelJob(uint userId);

            [DllImport(_dll, EntryPoint="PauseJob")]
            internal static extern void PauseJob(uint userId);

            [DllImport(_dll, EntryPoint="EndPauseJob")]
            internal static extern void EndPauseJob(uint userId);

            [DllImport(_dll, EntryPoint="RegisterUser3")]
            internal static extern uint RegisterUser3(ref DiamondCallback Callback);

            [DllImport(_dll, EntryPoint="AcknowledgeError")]
            internal static extern void AcknowledgeError(uint userId);

            [DllImport(_dll, EntryPoint="UnregisterUser")]
            internal static extern void UnregisterUser(uint userId);
        }
    }
}
