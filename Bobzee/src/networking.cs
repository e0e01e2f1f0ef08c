/*
 * Holds one static status string, shared by all callers, starting empty.
 */
#region Using Directives



#endregion

namespace DalbeTro
{
    struct networking
    {
        public static string status = "";
    }
}
