/*
 * Contract for getting and setting a holder's current P2v system-info job.
 */
namespace Alvovio.VPro.VProUI
{
    public interface IP2vJobContainer
    {
        VProObj.IP2vSystemInfo GetCurrentJob();

        void SetCurrentJob(VProObj.IP2vSystemInfo p2vJob);
    }//end of IP2vJobContainer
}
