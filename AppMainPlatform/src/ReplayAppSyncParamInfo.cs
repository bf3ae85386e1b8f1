/*
 * Holds replay settings (a mode flag, three strings and eight numbers) and converts them to and
 * from an XML element. ToXmlElement writes one "Attribute" child per value under a
 * "ReplayParamInfo" root, and ParseXmlElement reads such a root back into the fields.
 * ParseXmlElement resets everything through Initialize before reading, so any value absent from
 * the input keeps its default. For a round trip, the mode always comes first in the output, and
 * the other values appear only when the mode is On.
 */
using System;
using System.Xml;


namespace AppMainPlatform
{
    /// <summary>
    /// リプレイアプリケーション引き渡しパラメータ情報
    /// </summary>
    public class ReplayAppSyncParamInfo
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        //  定数宣言
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private const string ROOT_ELEMENT_TITLE = "ReplayParamInfo";        //!<ルートエレメント名

        /// <summary>
        /// Every value is stored the same way: one Attribute element whose Name attribute says
        /// which value it is and whose Value attribute holds its text, e.g. &lt;Attribute
        /// Name="ReferencePosition" Value="1024"/&gt;.
        /// </summary>
        private const string    ELEMENT_TITLE       = "Attribute";  //!<エレメント名
        private const string    NAME_ATTRIBUTE_TITLE     = "Name";       //!<"Name"属性名

        /// <summary>
        /// These strings are both written by ToXmlElement and matched by the switch in
        /// ParseXmlElement with exact, case-sensitive comparison, so changing one changes the
        /// stored format on both sides.
        /// </summary>
        private const string    NAME_ATTR_REPLAY_MODE       = "ReplayMode";       //!<NameAttr：リプレイモード
        private const string    NAME_ATTR_DEVICE            = "Device";             //!<NameAttr：デバイス
        private const string    NAME_ATTR_APPLICATION       = "Application";     //!< NameAttr：アプリケーション
        private const string    NAME_ATTR_SELECT_FILE       = "SelectFile";       //!< NameAttr：選択ファイル;
        private const string    NAME_ATTR_REF_POSITION      = "ReferencePosition"; //!< NameAttr：基準位置
        private const string    NAME_ATTR_CONV_SPAN_FREQ    = "ConvertedSpanFreq";  //!<NameAttr：変換後スパン
        private const string    NAME_ATTR_CONV_SAMPLING_RATE            = "ConvertedSamplingRate";     //!<NameAttr：変換後サンプリングレート
        private const string    NAME_ATTR_CONV_REF_POSITION             = "ConvertedReferencePosition";   //!<NameAttr：変換後基準位置
        private const string    NAME_ATTR_CONV_PRE_CAPTURE_SIZE         = "ConvertedPreCaptureSize";   //!<NameAttr：変換後プリサイズ
        private const string    NAME_ATTR_CONV_POST_CAPTURE_SIZE        = "ConvertedPostCaptureSize"; //!<NameAttr：変換後ポストサイズ
        private const string    NAME_ATTR_CONV_CAPTURE_SIZE             = "ConvertedCaptureSize"; //!<NameAttr：変換後取得サイズ

        private const string    VALUE_ATTRIBUTE_TITLE       = "Value";  //!<"Value"属性名
        ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        private OnOffEnum m_ReplayMode = OnOffEnum.Off;
        /// <summary>
        /// The field defaults equal what Initialize assigns, so a new instance has the same state
        /// as one reset by Initialize or by ParseXmlElement given a null or wrongly named root.
        /// </summary>
        private string m_Device = "";
        private string m_Application = "";
        private string m_SelectFile = "";
        private long m_ReferencePosition = 0;
        private long m_ConvertedSpanFreq = 0;
        /// <summary>
        /// The sampling rate is the only int among the numbers; it is written with int ToString and
        /// read with int.Parse, so stored text above int.MaxValue makes ParseXmlElement throw
        /// OverflowException.
        /// </summary>
        private int m_ConvertedSamplingRate = 0;
        private long m_ConvertedReferencePosition = 0;
        private long m_ConvertedPreCaptureSize = 0;
        private long m_ConvertedPostCaptureSize = 0;
        private long m_ConvertedCaptureSize = 0;

        /// <summary>
        /// リプレイモード
        /// </summary>
        public OnOffEnum ReplayMode
        {
            get
            {
                return m_ReplayMode;
            }
            set
            {
                m_ReplayMode = value;
            }
        }

        /// <summary>
        /// リプレイするデバイス名
        /// </summary>
        public string Device
        {
            get
            {
                return m_Device;
            }
            set
            {
                m_Device = value;
            }
        }

        /// <summary>
        /// リプレイするアプリケーション名
        /// </summary>
        public string Application
        {
            get
            {
                return m_Application;
            }
            set
            {
                m_Application = value;
            }
        }

        /// <summary>
        /// 選択ファイル
        /// </summary>
        public string SelectFile
        {
            get
            {
                return m_SelectFile;
            }
            set
            {
                m_SelectFile = value;
            }
        }

        /// <summary>
        /// 基準位置
        /// </summary>
        public long ReferencePosition
        {
            get
            {
                return m_ReferencePosition;
            }
            set
            {
                m_ReferencePosition = value;
            }
        }

        /// <summary>
        /// 変換後スパン
        /// </summary>
        public long ConvertedSpanFreq
        {
            get
            {
                return m_ConvertedSpanFreq;
            }
            set
            {
                m_ConvertedSpanFreq = value;
            }
        }

        /// <summary>
        /// 変換後サンプリングレート
        /// </summary>
        public int ConvertedSamplingRate
        {
            get
            {
                return m_ConvertedSamplingRate;
            }
            set
            {
                m_ConvertedSamplingRate = value;
            }
        }

        /// <summary>
        /// 変換後基準位置
        /// </summary>
        public long ConvertedReferencePosition
        {
            get
            {
                return m_ConvertedReferencePosition;
            }
            set
            {
                m_ConvertedReferencePosition = value;
            }

        }

        /// <summary>
        /// 変換後プリサイズ
        /// </summary>
        public long ConvertedPreCaptureSize
        {
            get
            {
                return m_ConvertedPreCaptureSize;
            }
            set
            {
                m_ConvertedPreCaptureSize = value;
            }

        }

        /// <summary>
        /// 変換後ポストサイズ
        /// </summary>
        public long ConvertedPostCaptureSize
        {
            get
            {
                return m_ConvertedPostCaptureSize;
            }
            set
            {
                m_ConvertedPostCaptureSize = value;
            }
        }

        /// <summary>
        /// 変換後取得サイズ
        /// </summary>
        public long ConvertedCaptureSize
        {
            get
            {
                return m_ConvertedCaptureSize;
            }
            set
            {
                m_ConvertedCaptureSize = value;
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReplayAppSyncParamInfo() { }

        /// <summary>
        /// 初期化関数
        /// </summary>
        public void Initialize()
        {
            // Restores every field to the value given at its declaration; ParseXmlElement calls
            // this first so values missing from the input do not keep earlier contents.
            m_ReplayMode = OnOffEnum.Off;
            m_Device = "";
            m_Application = "";
            m_SelectFile = "";
            m_ReferencePosition = 0;
            m_ConvertedSpanFreq = 0;
            m_ConvertedSamplingRate = 0;
            m_ConvertedReferencePosition = 0;
            m_ConvertedPreCaptureSize = 0;
            m_ConvertedPostCaptureSize = 0;
            m_ConvertedCaptureSize = 0;
        }

        /// <summary>
        /// 本情報をXML形式に変換し、XmlElement形式で返す
        /// </summary>
        /// <returns>XML化された本情報</returns>
        public XmlElement ToXmlElement()
        {
            // Builds the root, then adds one child per value in a fixed order: mode first, then
            // device, application, file, reference position and the six converted values.
            XmlElement xmlRootElement;
            XmlElement xmlAttrElement;
            // A new XmlDocument is created on each call and serves only as the factory for the
            // nodes; the root is never appended to it, so the result is a detached node owned by
            // this document, and inserting it into another XmlDocument needs ImportNode first.
            XmlDocument xmlDocument = new XmlDocument();

            xmlRootElement = xmlDocument.CreateElement(ROOT_ELEMENT_TITLE);

            //リプレイモード
            xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
            // The mode element is written whatever the mode, so a reader always finds at least
            // this one child.
            xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_REPLAY_MODE);
            // Enum ToString writes the member name, e.g. "On" or "Off", which is the form
            // Enum.Parse reads back in ParseXmlElement.
            xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ReplayMode.ToString());
            xmlRootElement.AppendChild(xmlAttrElement);

            // The remaining values are written only when replay mode is On. When it is Off, the
            // output holds just the mode element. Reading that back leaves every other property at
            // its Initialize default.
            if (m_ReplayMode == OnOffEnum.On)
            {
                //デバイス
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_DEVICE);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_Device);
                xmlRootElement.AppendChild(xmlAttrElement);

                //アプリケーション
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_APPLICATION);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_Application);
                xmlRootElement.AppendChild(xmlAttrElement);

                //選択ファイル
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_SELECT_FILE);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_SelectFile);
                xmlRootElement.AppendChild(xmlAttrElement);

                //基準位置
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_REF_POSITION);
                // Numbers are written with ToString and no format provider, and they are read back
                // with long.Parse or int.Parse, also with no provider; both therefore use the
                // current culture.
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ReferencePosition.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);

                //変換後スパン
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_CONV_SPAN_FREQ);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ConvertedSpanFreq.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);

                //変換後サンプリングレート
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_CONV_SAMPLING_RATE);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ConvertedSamplingRate.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);

                //変換後基準位置
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_CONV_REF_POSITION);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ConvertedReferencePosition.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);

                //変換後プリサイズ
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_CONV_PRE_CAPTURE_SIZE);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ConvertedPreCaptureSize.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);

                //変換後ポストサイズ
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_CONV_POST_CAPTURE_SIZE);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ConvertedPostCaptureSize.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);

                //変換後取得サイズ
                xmlAttrElement = xmlDocument.CreateElement(ELEMENT_TITLE);
                xmlAttrElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_CONV_CAPTURE_SIZE);
                xmlAttrElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ConvertedCaptureSize.ToString());
                xmlRootElement.AppendChild(xmlAttrElement);
            }

            // With mode Off the root has one child; with mode On it has eleven, one for each
            // value.
            return xmlRootElement;
        }

        /// <summary>
        /// XmlElementの情報を解析して、本クラスにセットする
        /// </summary>
        /// <param name="CParamInfoElement">XMLの解析をさせたいエレメントの情報</param>
        public void ParseXmlElement(XmlElement CParamInfoElement)
        {
            string sAttrName;
            string sAttrValue;

            // The reset happens before the argument is checked, so even a rejected element leaves
            // the object at defaults instead of its previous values.
            Initialize();

            // A null argument or a root with any other name is ignored without error; the object
            // stays at defaults.
            if (CParamInfoElement == null || CParamInfoElement.Name != ROOT_ELEMENT_TITLE)
            {
                return;
            }

            // GetElementsByTagName searches all descendants in document order, not only direct
            // children, so Attribute elements nested deeper under the root are read as well. If a
            // name appears twice, the later element wins.
            foreach (XmlElement element in CParamInfoElement.GetElementsByTagName(ELEMENT_TITLE))
            {
                // GetAttribute returns an empty string when the attribute is absent, so an element
                // without Name falls to the default case and is skipped.
                sAttrName = element.GetAttribute(NAME_ATTRIBUTE_TITLE);
                sAttrValue = element.GetAttribute(VALUE_ATTRIBUTE_TITLE);

                // The mode is not used to filter here: numbers and strings are read even when the
                // stored mode is Off, unlike ToXmlElement, which writes them only for On.
                switch (sAttrName)
                {
                    //リプレイモード
                    case NAME_ATTR_REPLAY_MODE:
                        // Enum.Parse with this overload is case-sensitive and throws on an empty
                        // or unknown name. Any exception from this or the Parse calls below leaves
                        // values set by earlier elements in place and stops the loop.
                        m_ReplayMode = (OnOffEnum)Enum.Parse(typeof(OnOffEnum), sAttrValue);
                        break;
                    //デバイス
                    case NAME_ATTR_DEVICE:
                        // The string values are taken as read; a missing Value attribute gives an
                        // empty string, the same as the default.
                        m_Device = sAttrValue;
                        break;
                    //アプリケーション
                    case NAME_ATTR_APPLICATION:
                        m_Application = sAttrValue;
                        break;
                    //選択ファイル
                    case NAME_ATTR_SELECT_FILE:
                        m_SelectFile = sAttrValue;
                        break;
                    //基準位置
                    case NAME_ATTR_REF_POSITION:
                        // long.Parse throws FormatException for an empty or non-numeric Value and
                        // OverflowException outside the long range, e.g. "abc" or an absent Value
                        // attribute.
                        m_ReferencePosition = long.Parse(sAttrValue);
                        break;
                    //変換後スパン
                    case NAME_ATTR_CONV_SPAN_FREQ:
                        m_ConvertedSpanFreq = long.Parse(sAttrValue);
                        break;
                    //変換後サンプリングレート
                    case NAME_ATTR_CONV_SAMPLING_RATE:
                        m_ConvertedSamplingRate = int.Parse(sAttrValue);
                        break;
                    //変換後基準位置
                    case NAME_ATTR_CONV_REF_POSITION:
                        m_ConvertedReferencePosition = long.Parse(sAttrValue);
                        break;
                    //変換後プリサイズ
                    case NAME_ATTR_CONV_PRE_CAPTURE_SIZE:
                        m_ConvertedPreCaptureSize = long.Parse(sAttrValue);
                        break;
                    //変換後ポストサイズ
                    case NAME_ATTR_CONV_POST_CAPTURE_SIZE:
                        m_ConvertedPostCaptureSize = long.Parse(sAttrValue);
                        break;
                    //変換後取得サイズ
                    case NAME_ATTR_CONV_CAPTURE_SIZE:
                        m_ConvertedCaptureSize = long.Parse(sAttrValue);
                        break;
                    // Unknown names are ignored, so extra entries in the input do no harm.
                    default:
                        break;
                }
            }
        }
    }
}
