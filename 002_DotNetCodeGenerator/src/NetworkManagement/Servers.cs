/*
 * Lists network servers of one type, optionally within a domain, by passing those two settings to
 * a new ServerEnumerator each time enumeration starts. Changes to Type or DomainName therefore
 * affect only later foreach loops. GetServerType separately asks the Windows network API for one
 * server's type through NetServerGetInfo at level 101.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace NetworkManagement
{
    /// Class Servers

    // Summary:
    //     IEnumerable interface to the api enumerator.
    public class Servers : IEnumerable
    {
        private ServerType serverType;
        private String domainName;

        public ServerType Type
        {
            get
            {
                return (serverType);
            }
            set
            {
                serverType = value;
            }
        }
        public string DomainName
        {
            get
            {
                return (domainName);
            }
            set
            {
                domainName = value;
            }
        }

        public Servers()
        {
            Type = ServerType.None;
        }

        public Servers(ServerType aServerType)
        {
            Type = aServerType;
        }

        public IEnumerator GetEnumerator()
        {
            // Each call captures the current type and domain, so enumerations that are already
            // running keep their old settings.
            return (new ServerEnumerator(serverType, domainName));
        }

        public static ServerType GetServerType(String serverName)
        {
            ServerType serverType = ServerType.None;

            IntPtr pBuffer = IntPtr.Zero;

            // Level 101 must match the SERVER_INFO_101 layout read below, and on success the API
            // allocates pBuffer, which has to be released with NetApiBufferFree.
            uint result = Win32API.NetServerGetInfo(serverName, 101, ref pBuffer);

            // A nonzero result leaves the answer as None.
            if (result == 0)
            {

                Win32API.SERVER_INFO_101 serverInfo = (Win32API.SERVER_INFO_101)Marshal.PtrToStructure(pBuffer, typeof(Win32API.SERVER_INFO_101));

                // In the Win32 API dwType is a bit mask of server roles, and it is cast straight
                // to ServerType, so a server with several roles gives a combined value.
                serverType = (ServerType)serverInfo.dwType;

                Win32API.NetApiBufferFree(pBuffer);

                pBuffer = IntPtr.Zero;
            }

            return (serverType);
        }

    }
}
