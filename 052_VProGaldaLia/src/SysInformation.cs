namespace VPro.GaldaLia
{
	/// <summary>The system information the engine answers to IProtectorAuto7.GetSystemInformation.</summary>
	public class SysInformation
	{
	}
}
