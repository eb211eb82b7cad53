/*
 * Installs a COM message filter on the calling thread through CoRegisterMessageFilter; Revoke
 * removes it by registering null. While installed, calls rejected with the retry-later code are
 * retried instead of failing, other rejections are cancelled, incoming calls are accepted, and
 * pending messages get default handling.
 */
using System;

using System.Runtime.InteropServices;
using System.Diagnostics;

namespace XtraConverter {
    class MessageFilter : IOleMessageFilter {
        [DllImport("Ole32.dll")]
        private static extern int
        CoRegisterMessageFilter(IOleMessageFilter newFilter,
            out IOleMessageFilter oldFilter);

        public static void Register() {
            IOleMessageFilter newFilter = new MessageFilter();
            IOleMessageFilter oldFilter = null;
            // The filter registered before is returned in oldFilter but not kept, and Revoke
            // registers null instead of restoring it.
            CoRegisterMessageFilter(newFilter, out oldFilter);
        }

        public static void Revoke() {
            IOleMessageFilter oldFilter = null;
            CoRegisterMessageFilter(null, out oldFilter);
        }

        // IOleMessageFilter functions.
        // Handle incoming thread requests.
        int IOleMessageFilter.HandleInComingCall(int dwCallType,
            System.IntPtr hTaskCaller, int dwTickCount, System.IntPtr
            lpInterfaceInfo) {
            Debug.WriteLine("IOleMessageFilter::HandleInComingCall");
            //Return the flag SERVERCALL_ISHANDLED.
            return 0;
        }

        // Thread call was rejected, so try again.
        int IOleMessageFilter.RetryRejectedCall(System.IntPtr
            hTaskCallee, int dwTickCount, int dwRejectType) {
            Debug.WriteLine("IOleMessageFilter::RetryRejectedCall");
            if(dwRejectType == 2)
            // flag = SERVERCALL_RETRYLATER.
            {
                Debug.WriteLine("Retry call later");
                // Retry the thread call immediately if return >=0 & 
                // <100.
                return 99;
            }
            // Too busy; cancel call.
            return -1;
        }

        int IOleMessageFilter.MessagePending(System.IntPtr
            hTaskCallee, int dwTickCount, int dwPendingType) {
            Debug.WriteLine("IOleMessageFilter::MessagePending");
            //Return the flag PENDINGMSG_WAITDEFPROCESS.
            return 2;
        }
    }

}
