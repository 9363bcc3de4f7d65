namespace VproUIDialogExample
{
    using System;
    using Alvovio.VPro.VProUI;

    /// <summary>
    /// A caller's part of VproUIDialog (IVproUI), the class the product's other programs call to
    /// open a console screen: a FormType name, then a drive and an image file where the screen
    /// needs them. A null protector connects to the local engine (here its stand-in). Prints the
    /// StatusMessage that ShowDialog returns.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            FormType formType;
            if (args.Length < 1 || !Enum.TryParse(args[0], out formType))
            {
                Console.WriteLine("usage: VproUIDialogExample <FormType> [drive] [image file]");
                Console.WriteLine("FormType: " + String.Join(", ", Enum.GetNames(typeof(FormType))));
                return 1;
            }
            string drive = args.Length > 1 ? args[1] : null;
            string imageFile = args.Length > 2 ? args[2] : null;
            StatusMessage status = new VproUIDialog().ShowDialog(formType, null, drive, imageFile);
            Console.WriteLine(status);
            return (int)status;
        }
    }
}
