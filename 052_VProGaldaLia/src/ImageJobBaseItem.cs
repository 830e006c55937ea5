namespace VPro.GaldaLia
{
	/// <summary>
	/// Wraps an image job so it can be listed by its display name.
	/// </summary>
	public class ImageJobBaseItem
	{
		private VProObj.ImageJob m_ImageJob;

		public ImageJobBaseItem( VProObj.ImageJob ij )
		{
			m_ImageJob = ij;
		}

		public VProObj.ImageJob ImageJob
		{
			get
			{
				return m_ImageJob;
			}
		}

		public override string ToString()
		{
			// The list shows the job's display name.
			return ((VProObj.IImageJob)m_ImageJob).DisplayName;
		}
	}

}
