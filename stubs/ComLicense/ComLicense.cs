// Stand-in for the engine's licence library ComLicense: no licence is installed on this computer and no key is accepted.
namespace ComLicense
{
    using System.Runtime.InteropServices;

    public interface IComLicense
    {
        string GetSerialNumber();

        bool SerialNumberIsValid(string serialNumber);
    }

    [ComImport, Guid("F1A28384-B2C5-46D7-81E2-8D9EAFB0C1D2"), CoClass(typeof(InstanceClass))]
    public interface Instance : IComLicense
    {
    }

    public class InstanceClass : Instance
    {
        /// <summary>The installed licence's serial number: none is installed.</summary>
        public string GetSerialNumber()
        {
            return "";
        }

        /// <summary>No key passes the check.</summary>
        public bool SerialNumberIsValid(string serialNumber)
        {
            return false;
        }
    }
}
