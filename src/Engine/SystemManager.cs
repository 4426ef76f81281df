using System;

namespace Engine
{
    public static class SystemManager
    {
        /// <summary>
        /// The local clock in whole seconds since 1970-01-01.
        /// </summary>
        public static int GetLocSystemTime()
        {
            return (int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// High byte of the short.
        /// </summary>
        public static int ReturnFrontValueInShort(short value)
        {
            return (value >> 8) & 0xFF;
        }

        /// <summary>
        /// Low byte of the short.
        /// </summary>
        public static int ReturnBackValueInShort(short value)
        {
            return value & 0xFF;
        }
    }
}
