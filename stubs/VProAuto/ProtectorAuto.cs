// Stand-in for the backup engine's type library VProAuto: the automation front door, serving EngineState.
namespace VProAuto
{
    using System;
    using System.Runtime.InteropServices;
    using VProObj;
    using VProStandIn;
    using VProSvc;

    public interface IProtectorAuto
    {
    }

    public interface IProtectorAuto2 : IProtectorAuto
    {
    }

    public interface IProtectorAuto3 : IProtectorAuto2
    {
    }

    public interface IProtectorAuto4 : IProtectorAuto3
    {
    }

    public interface IProtectorAuto5 : IProtectorAuto4
    {
    }

    public interface IProtectorAuto6 : IProtectorAuto5
    {
    }

    public interface IProtectorAuto7 : IProtectorAuto6
    {
    }

    [ComImport, Guid("2E3D5C51-7B0A-5E55-9C1D-6A2F0B8F4A11"), CoClass(typeof(ProtectorAutoClass))]
    public interface ProtectorAuto : IProtectorAuto7
    {
    }

    public class ProtectorAutoClass : ProtectorAuto
    {
        private readonly EngineState state;

        public ProtectorAutoClass()
        {
            this.state = EngineState.Current;
        }
    }
}
