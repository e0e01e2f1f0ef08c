/*
 * Turns one of three platform types into boolean flags that other code tests, such as
 * common.platform.PC and common.platform.PDA.
 */
namespace DalbeTro
{
internal class platforms
	{
	public enum types { PConly, PCwithPDA, PDA }

	public bool PC;
	public bool PDA;
	public bool PCwithPDA;
	public bool PConly;

	/// <summary>
	/// PC is true for both PC types, and exactly one of the other three flags is set.
	/// </summary>
	public platforms(types value)
		{
		switch (value)
			{
			case types.PConly:
				this.PC = true;
				this.PDA = false;
				this.PCwithPDA = false;
				this.PConly = true;
				break;

			case types.PCwithPDA:
				this.PC = true;
				this.PDA = false;
				this.PCwithPDA = true;
				this.PConly = false;
				break;

			case types.PDA:
				this.PC = false;
				this.PDA = true;
				this.PCwithPDA = false;
				this.PConly = false;
				break;
			}
		}
	}
}
