// Stand-in for the backup engine's type library VProScheduler: a job's schedule.
namespace VProScheduler
{
    using System;
    using System.Runtime.InteropServices;

    public interface IPQTask
    {
    }

    public interface IPQTask2 : IPQTask
    {
    }

    [ComImport, Guid("6B1E2A0C-3D47-5F2E-8A61-0C9E4D7B2F33"), CoClass(typeof(TaskClass))]
    public interface Task : IPQTask2
    {
    }

    public class TaskClass : Task
    {
    }
}
