// Stand-in for the maker's utilities library (Cyretix.As.Oib.Common.Utilities), which cannot be had.
using System;
using System.Text;

namespace Cyretix.As.Oib.Common.Utilities
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// AppendFormat that never throws: on a bad format or argument the format is appended as
        /// it is.
        /// </summary>
        public static StringBuilder AppendFormatSafe(this StringBuilder sb, string strFormat, params object[] args)
        {
            try
            {
                return sb.AppendFormat(strFormat, args);
            }
            catch (Exception)
            {
                return sb.Append(strFormat);
            }
        }
    }
}
