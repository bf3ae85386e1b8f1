/*
 * Label that shows the ImgFkeyBase resource bitmap as its background and sizes itself to it at
 * construction. Its empty DrawStringImage override means this class draws neither Text nor the
 * page, application-name and menu-title strings. Those properties only store values.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace ButtonControlLibrary
{
    public class TitleBG : BaseBmpLabel
    {
        string              m_PageString    = "";
        string              m_AppliString   = ""; 
        string              m_MenuTitleString = ""; 

        public string strPage {
            get { return m_PageString; }
            set { 
                // Repaints only when the page string actually changes; strMenuTitle repaints on
                // every set and strAppliName never does.
                if(m_PageString != value) {
                    m_PageString = value;
                    Invalidate();
                }
            }
        }
        public string strAppliName {
            get { return m_AppliString; }
            set { m_AppliString = value; }
        }
        public string strMenuTitle {
            get { return m_MenuTitleString; }
            set { m_MenuTitleString = value; Invalidate(); }
        }

        public TitleBG()
            : base()
        {
            ResourceManager     rm  = new ResourceManager("ButtonControlLibrary.FuncMenuWindow", typeof(TitleBG).Assembly);
            InitializeComponent();

            bmpBackImage        = (Bitmap)rm.GetObject("ImgFkeyBase");
            // Sizing here matches the image before the first paint, which resizes again.
            this.Width          = bmpBackImage.Width;
            this.Height         = bmpBackImage.Height;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        ~TitleBG()
        {
        }

        private void InitializeComponent()
        {
            this.BackColor      = Color.White;
            this.Font           = new System.Drawing.Font("MS UI Gothic", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
        }

        protected override void DrawStringImage(Graphics graphArea, Rectangle ParentRect)
        {
        }
    }
}
