namespace AppMainPlatform
{
    /// <summary>
    /// An extra SCPI spelling for a command of the remote command tables: AddCommand is added to
    /// the SCPI tree for the command whose SCPI name is BaseCommand (BaseRemote.OnSetAddCommandScpi).
    /// </summary>
    public class ScpiAddCommandTable
    {
        private string m_BaseCommand;
        private string m_AddCommand;
        private RemoteLanguage.Mode m_LangMode;

        public string BaseCommand { get { return m_BaseCommand; } set { m_BaseCommand = value; } }
        public string AddCommand { get { return m_AddCommand; } set { m_AddCommand = value; } }
        public RemoteLanguage.Mode LangMode { get { return m_LangMode; } set { m_LangMode = value; } }
    }
}
