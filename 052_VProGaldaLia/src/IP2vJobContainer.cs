/*
 * Contract for reading and replacing a container's current IP2vSystemInfo.
 */
using VProObj;

namespace VPro.GaldaLia
{
	public interface IP2vJobContainer
	{
		IP2vSystemInfo GetCurrentJob();

		void SetCurrentJob(IP2vSystemInfo p2vJob);
	}
}
