/*
 * Bundles the view and the document three ways: as plain objects, with an Assembly for each, and
 * as their IView and IDocument interfaces. All six are plain get/set properties that start as
 * null. Nothing here keeps them consistent with each other, so each one must be set separately by
 * whoever wires the view and the document together.
 */
using System;
using System.Reflection;

namespace AppMainPlatform
{
    public class PlatformIF
    {
        private Object m_View;
        private Object m_Document;

        public object pView
        {
            get { return m_View;}
            set { m_View = value;}
        }

        public object pDocument
        {
            get { return m_Document;}
            set { m_Document = value;}
        }

        private Assembly m_ViewAsm;
        private Assembly m_DocAsm;

        public Assembly pViewAsm
        {
            get { return m_ViewAsm;}
            set { m_ViewAsm = value;}
        }

        public Assembly pDocAsm
        {
            get { return m_DocAsm;}
            set { m_DocAsm = value;}
        }
        private IView m_ViewIF;
        private IDocument m_DocIF;

        public IView pViewIF
        {
            get { return m_ViewIF; }
            set { m_ViewIF = value; }
        }

        public IDocument pDocIF
        {
            get { return m_DocIF; }
            set { m_DocIF = value; }
        }
    }
}
