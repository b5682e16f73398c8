/*
 * Sends each message both to the console and to an NLog logger at the matching level: Info, Debug
 * or Error.
 */
namespace ZALNODOR.src.infrastructure.log
{
    using NLog;
    using System;

    internal class NornerenLog
    {
        /// <summary>
        /// One logger, named after this class, shared by all calls.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static void Info(string msg)
        {
            Console.WriteLine(msg);
            logger.Info(msg);
        }

        public static void Debug(string msg)
        {
            Console.WriteLine(msg);
            logger.Debug(msg);
        }

        public static void Error(string msg)
        {
            Console.WriteLine(msg);
            logger.Error(msg);
        }
    }
}
