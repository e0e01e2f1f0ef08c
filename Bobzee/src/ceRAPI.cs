/*
 * getRegValue ignores both of its arguments and always returns null.
 */
using System.Windows.Forms;

namespace DalbeTro
{
  struct ceRAPI
  {
    static public string getRegValue(string registry, string name)
    {
      return null;
    }
  }
}
