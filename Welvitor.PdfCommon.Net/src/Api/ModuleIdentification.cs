/*
 * Holds an identifier string that a derived constructor sets once and that is then exposed
 * read-only.
 */
using System;

namespace Welvitor.PdfCommon.Net.Api
{
    public class ModuleIdentification
    {
        private readonly String _identification;

        /// <summary>
        /// Only subclasses can pick the identifier, and any value, including null or empty, is
        /// stored unchecked.
        /// </summary>
        protected ModuleIdentification(String identification) { _identification = identification; }

        public String Identification { get { return _identification; } }
    }
}
