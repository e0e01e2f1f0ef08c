/*
 * Keeps one program-wide status string, starting empty, in a static field.
 */
using System.Windows.Forms;

namespace DalbeTro
{
	/// <summary>
	/// Being static, the field is shared without creating a networking value.
	/// </summary>
	struct networking {public static string status = "";}
}
