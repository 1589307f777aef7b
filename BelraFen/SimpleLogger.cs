/*
 * Static logging entry point that the web server calls with exception text.
 */
using JSUtilities;

namespace BelraFen
{
    class SimpleLogger
    {
        public static void LogMessage(string textMessage)
        {
        }
    }
}
