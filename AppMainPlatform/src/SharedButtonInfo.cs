using System;

namespace AppMainPlatform
{
    /// <summary>
    /// The state of a card button as one application publishes it to another through shared
    /// memory: MasterButtonInfo writes it, SlaveButtonInfo reads it.
    /// </summary>
    [Serializable]
    public class SharedButtonInfo
    {
        private string m_SharedName;
        private string m_ButtonText;
        private string m_ErrorMessage;
        private ButtonType m_ButtonType;
        private bool m_Enabled = true;

        public SharedButtonInfo(string sharedName)
        {
            m_SharedName = sharedName;
        }

        public string SharedName { get { return m_SharedName; } }
        public string ButtonText { get { return m_ButtonText; } set { m_ButtonText = value; } }
        public string ErrorMessage { get { return m_ErrorMessage; } set { m_ErrorMessage = value; } }
        public ButtonType SaButtonType { get { return m_ButtonType; } set { m_ButtonType = value; } }
        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }
}
