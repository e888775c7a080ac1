/*
 * A string-to-string dictionary with four read-only shortcuts. Each shortcut looks up one fixed
 * key from MessageStrings. It returns null when that key is absent, rather than throwing
 * KeyNotFoundException as the indexer would.
 */
using System.Collections.Generic;

namespace AboutBox
{
    #region sugar
    internal class StringTable : Dictionary<string, string>
    {
        /// <summary>
        /// MessageStrings.Get runs twice when the key is present, and both calls must yield the
        /// same key.
        /// </summary>
        public string KeyValueOne
        {
            get
            {
                if (ContainsKey(MessageStrings.Get(12320)))
                    return this[MessageStrings.Get(12320)];
                else
                    return null;
            }
        }

        public string KeyValueTwo
        {
            get
            {
                if (ContainsKey(MessageStrings.Get(12329)))
                    return this[MessageStrings.Get(12329)];
                else
                    return null;
            }
        }

        public string KeyValueThree
        {
            get
            {
                if (ContainsKey(MessageStrings.Get(6937)))
                    return this[MessageStrings.Get(6937)];
                else
                    return null;
            }
        }

        public string KeyValueFour
        {
            get
            {
                if (ContainsKey(MessageStrings.Get(12344)))
                    return this[MessageStrings.Get(12344)];
                else
                    return null;
            }
        }
    }
    #endregion
}
