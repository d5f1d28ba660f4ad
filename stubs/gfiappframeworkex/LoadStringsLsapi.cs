// Replacement for the product's string loader (gfiappframeworkex.LoadStringsLsapi): a module's
// string table is the file <module>.strings in the program's folder, one "id=text" a line.
using System;
using System.Collections.Generic;
using System.IO;
using Stubs;

namespace gfiappframeworkex
{
    public class LoadStringsLsapi
    {
        private Dictionary<String, String> m_strings = new Dictionary<String, String>();

        public void Initialize(String module)
        {
            m_strings = KeyValueFile.Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module + ".strings"));
        }

        /// <summary>
        /// The text of the id; an id the table lacks comes back as itself.
        /// </summary>
        public String LoadStringFromLSAPI(String id)
        {
            String text;
            return m_strings.TryGetValue(id, out text) ? text : id;
        }
    }
}
