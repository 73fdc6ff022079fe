/*
 * Writes one console line with the prefix in square brackets before the message.
 */
using System;

namespace Tekken7Toolkit.Management
{
    public static class Debug
    {
        public static void PrefixLog(string prefix, string message)
        {
            Console.WriteLine("[{0}] {1}", prefix, message);
        }
    }
}
