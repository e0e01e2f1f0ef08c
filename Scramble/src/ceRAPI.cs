/*
 * Offers a registry lookup whose answer is null for every key and name.
 */
using System.Windows.Forms;

namespace DalbeTro
{
    struct ceRAPI
    {
        public static string getRegValue(string registry, string name)
        {
            // Null comes back unconditionally, so callers must cope with a missing value.
            return null;
        }

    }
}
