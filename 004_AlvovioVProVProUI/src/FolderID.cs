namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Values are shell special folder IDs usable as a browse root; the numbers must match the
    /// shell's.
    /// </summary>
    public enum FolderID
    {
        Desktop = 0x0000, // <desktop>
        Printers = 0x0004, // Printers and FAX
        MyDocuments = 0x0005, // My Documents
        Favorites = 0x0006, // <user name>\Favorites
        Recent = 0x0008, // <user name>\Recent
        SendTo = 0x0009, // <user name>\SendTo
        StartMenu = 0x000b, // <user name>\Start Menu
        MyComputer = 0x0011, // My Computer
        NetworkNeighborhood = 0x0012, // Network Neighborhood
        Templates = 0x0015, // All Users\Templates
        MyPictures = 0x0027, // My Pictures
        NetAndDialUpConnections = 0x0031, // Network and Dial-up Connections
    }
}
