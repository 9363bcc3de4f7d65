/*
 * Declares an event delegate and a contract for getting and setting a holder's current image job.
 */
namespace Alvovio.VPro.VProUI
{
    public delegate void IUnknownObtainedEventHandler(object sender, IUnknownObtainedEventArgs args);

    public interface IImgJobContainer
    {
        VProObj.ImageJob GetCurrentJob();

        void SetCurrentJob(VProObj.ImageJob imgJob);
    }//end of IImgJobContainer
}
