namespace VPro.GaldaLia
{
	/// <summary>Fixed values the recovery point pages compare against.</summary>
	public static class Constants
	{
		/// <summary>Bytes of a 4K (advanced format) logical sector.</summary>
		public const uint SECTOR_SIZE_4K = 4096;
	}
}
