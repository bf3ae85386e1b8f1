using System;
using System.Collections;

namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// One node of the SCPI command tree (TreeMgr): a header mnemonic registered in its long form
    /// with the short form in upper case ("SENSe"), which matches "SENS" or "SENSE" in any case.
    /// </summary>
    public class TreeNode
    {
        private readonly string m_RegistString;
        private readonly bool m_IsOmit;
        private ArrayList m_NextLayerNode;
        private object m_RefObject;
        private int m_ApproximateCount;

        public TreeNode(string name, bool isOmit)
        {
            m_RegistString = name;
            m_IsOmit = isOmit;
        }

        /// <summary>The node as registered.</summary>
        public string RegistString { get { return m_RegistString; } }
        /// <summary>The nodes below this one.</summary>
        public ArrayList NextLayerNode { get { return m_NextLayerNode; } set { m_NextLayerNode = value; } }
        /// <summary>The object registered for a command that ends at this node.</summary>
        public object RefObject { get { return m_RefObject; } set { m_RefObject = value; } }
        /// <summary>How many sibling nodes share this node's short form (the search retries them).</summary>
        public int ApproximateCount { get { return m_ApproximateCount; } set { m_ApproximateCount = value; } }
        /// <summary>An optional node ("[:SENSe]") that a command may leave out.</summary>
        public bool IsOptionNode { get { return m_IsOmit; } }
        /// <summary>Nodes carry no parameter conversion: a left-out node adds no parameter.</summary>
        public bool IsParamConvert { get { return false; } }
        public string DefaultParamConvert { get { return string.Empty; } }

        /// <summary>The short form: the registered name up to its first lower-case letter.</summary>
        public string GetNativeHeaderString()
        {
            int end = 0;
            while (end < m_RegistString.Length && !char.IsLower(m_RegistString[end]))
                end++;
            return end == 0 ? m_RegistString.ToUpper() : m_RegistString.Substring(0, end);
        }

        /// <summary>Whether node is this mnemonic in its short or long form.</summary>
        public bool Compare(string node, out string paramObject)
        {
            paramObject = string.Empty;
            return string.Compare(node, m_RegistString, true) == 0
                || string.Compare(node, GetNativeHeaderString(), true) == 0;
        }
    }
}
