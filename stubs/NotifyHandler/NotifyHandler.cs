// Stand-in for the backup engine's type library NotifyHandler: the notification handlers' settings (event log, log file, e-mail, SNMP trap).
namespace NotifyHandler
{
    using System;
    using System.Text;
    using System.Xml.Serialization;
    using VProStandIn;
    using VProSvc;

    public enum ePQ_NOTIFY_SMTP_AUTHENTICATION
    {
        ePQ_NSA_ANONYMOUS = 0,
        ePQ_NSA_BASIC = 1,
        ePQ_NSA_NTLM = 2,
    }

    public interface INotifyHandler
    {
        ePQ_NOTIFY_TYPE TypeFilter { get; set; }

        ePQ_NOTIFY_PRIORITY PriorityFilter { get; set; }
    }

    public interface INotifyLog : INotifyHandler
    {
        string FilePath { get; set; }

        string FileName { get; set; }

        uint MaxSize { get; set; }
    }

    public interface INotifyEmail : INotifyHandler
    {
        string Address { get; set; }

        string AddressFrom { get; set; }

        string SMTPServer { get; set; }
    }

    public interface INotifyEmail2 : INotifyEmail
    {
        ePQ_NOTIFY_SMTP_AUTHENTICATION Authentication { get; set; }

        string User { get; set; }

        string Password { get; set; }

        string EncryptedPassword { get; set; }
    }

    public interface INotifySNMPTrap : INotifyHandler
    {
        bool SNMPVersionV2 { get; set; }
    }

    /// <summary>The settings of one notification handler, kept in the state under the handler's CLSID.</summary>
    public class NotifyHandlerClass : INotifyHandler
    {
        public const string CLSID_EVENTLOG = "{74393394-DBA6-4077-AC4B-AB9A4B36BC90}";
        public const string CLSID_LOGFILE = "{DEA10B34-4AC8-4EF6-8D29-2EB23F552FC9}";
        public const string CLSID_EMAIL = "{69EB42D1-2701-437A-BFA4-EDA0042E2F0F}";
        public const string CLSID_SNMP_TRAPS = "{439FC729-7E5C-4038-A1E4-09F33307AF62}";

        public string Clsid { get; set; }

        public ePQ_NOTIFY_TYPE TypeFilter { get; set; }

        public ePQ_NOTIFY_PRIORITY PriorityFilter { get; set; }

        /// <summary>The handler the state holds for clsid (a new one with no filters set when it holds none).</summary>
        public static NotifyHandlerClass Get(string clsid)
        {
            NotifyHandlerClass h = (NotifyHandlerClass)EngineState.Current.Records.Find(o => o is NotifyHandlerClass && string.Equals(((NotifyHandlerClass)o).Clsid, clsid, StringComparison.OrdinalIgnoreCase));
            if (h != null)
            {
                return StateXml.Clone(h);
            }
            switch ((clsid ?? "").ToUpperInvariant())
            {
                case CLSID_LOGFILE:
                    h = new NotifyLogClass();
                    break;
                case CLSID_EMAIL:
                    h = new NotifyEmailClass();
                    break;
                case CLSID_SNMP_TRAPS:
                    h = new NotifySNMPTrapClass();
                    break;
                default:
                    h = new NotifyHandlerClass();
                    break;
            }
            h.Clsid = clsid;
            return h;
        }

        /// <summary>Keeps the handler's settings in the state under clsid and saves the state.</summary>
        public static void Set(string clsid, object handler)
        {
            NotifyHandlerClass h = StateXml.Clone((NotifyHandlerClass)handler);
            h.Clsid = clsid;
            EngineState state = EngineState.Current;
            state.Records.RemoveAll(o => o is NotifyHandlerClass && string.Equals(((NotifyHandlerClass)o).Clsid, clsid, StringComparison.OrdinalIgnoreCase));
            state.Records.Add(h);
            state.Save();
        }
    }

    public class NotifyLogClass : NotifyHandlerClass, INotifyLog
    {
        public NotifyLogClass()
        {
            this.FilePath = "";
            this.FileName = "";
            this.MaxSize = 100;
        }

        public string FilePath { get; set; }

        public string FileName { get; set; }

        public uint MaxSize { get; set; }
    }

    public class NotifyEmailClass : NotifyHandlerClass, INotifyEmail2
    {
        public string Address { get; set; }

        public string AddressFrom { get; set; }

        public string SMTPServer { get; set; }

        public ePQ_NOTIFY_SMTP_AUTHENTICATION Authentication { get; set; }

        public string User { get; set; }

        /// <summary>The password as the engine stores it (encoded); setting it keeps it as given.</summary>
        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string Password
        {
            get
            {
                try
                {
                    return (this.EncryptedPassword == null) ? null : Encoding.UTF8.GetString(Convert.FromBase64String(this.EncryptedPassword));
                }
                catch (FormatException)
                {
                    return this.EncryptedPassword;
                }
            }

            set { this.EncryptedPassword = (value == null) ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(value)); }
        }
    }

    public class NotifySNMPTrapClass : NotifyHandlerClass, INotifySNMPTrap
    {
        public bool SNMPVersionV2 { get; set; }
    }
}
