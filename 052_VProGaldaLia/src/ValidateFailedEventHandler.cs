namespace VPro.GaldaLia
{
	/// <summary>
	/// Event handler signature that carries ValidateFailedEventArgs alongside the sender.
	/// </summary>
	public delegate void ValidateFailedEventHandler(object sender, ValidateFailedEventArgs args);
}
