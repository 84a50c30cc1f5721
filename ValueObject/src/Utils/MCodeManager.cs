using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    public static class MCodeManager
    {
        /// <summary>
        /// A code for this machine: a hash of its name and its network adapters' addresses.
        /// </summary>
        public static string GetCode()
        {
            string macs = string.Join(",", NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => n.GetPhysicalAddress().ToString()).Where(a => a != "").OrderBy(a => a));
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + macs));
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
