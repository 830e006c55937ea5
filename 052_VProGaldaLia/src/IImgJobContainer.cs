/*
 * Contract for reading and replacing a container's current ImageJob.
 */
using VProObj;

namespace VPro.GaldaLia
{
	public interface IImgJobContainer
	{
		ImageJob GetCurrentJob();

		void SetCurrentJob(ImageJob imgJob);
	}
}
