using System;

namespace Shared.Debug
{
    public class Log
    {
        /// <summary>
        /// Writes the message as one line to the console.
        /// </summary>
        public static void Write(string message)
        {
            Console.WriteLine(message);
        }
    }
}
