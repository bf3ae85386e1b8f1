/*
 * Shows a multi-peak measurement: the slice level, the detected peak count, a signal level with a
 * bracketed bandwidth, and a table of up to fifteen peaks. The constructor builds the designer
 * controls first; SetParameter then binds them to parameters and registers SetResultTable to run
 * after the page top number changes, and finally calls Setdatas. Setdatas fetches the shared
 * result into m_Result, and SetResult writes the summary texts before filling the table.
 * SetResultTable reads m_Result and m_PeakDatas, so both must be set before the first parameter
 * notification arrives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;          // ViewParamList, ViewParamLib 등
using OsaClassLibrary;          // ParamBaseView, ViewDef, MeasureResultBase, DataBufLibrary 등

namespace OsaView.Application
{
    /// <summary>
    /// MultiPeak 측정 결과 검출된 Peak 개수와 각 Peak의 정보를 표시하는 디스플레이 컨트롤 입니다.
    /// </summary>
    public class MultiPeakDispCtrl : System.Windows.Forms.UserControl
    {
        private ValueDispCtrl m_PeakSliceLevel;     // Peak검출을 위한 Level Slice값 표시
        private System.Windows.Forms.Label m_lblSliceLevelResult;
        /// <summary>
        /// Detected peak count, placed after the "Peak Count" caption at the right end of the top
        /// row.
        /// </summary>
        private System.Windows.Forms.Label m_lblPeakCount;
        private System.Windows.Forms.Label lbldBm;
        private System.Windows.Forms.Label lblPeakCount;
        /// <summary>
        /// Each of the fifteen peak rows is 216 by 16 pixels. Rows 1 to 5 sit at x 0, rows 6 to 10
        /// at x 228 and rows 11 to 15 at x 456, with y running 32 to 96 in steps of 16.
        /// </summary>
        private MultiPeakData multiPeakData1;
        private MultiPeakData multiPeakData2;
        private MultiPeakData multiPeakData3;
        private MultiPeakData multiPeakData4;
        private MultiPeakData multiPeakData5;
        private MultiPeakData multiPeakData6;
        private MultiPeakData multiPeakData7;
        private MultiPeakData multiPeakData8;
        private MultiPeakData multiPeakData9;
        private MultiPeakData multiPeakData10;
        private MultiPeakData multiPeakData11;
        private MultiPeakData multiPeakData12;
        private MultiPeakData multiPeakData13;
        private MultiPeakData multiPeakData14;
        private MultiPeakData multiPeakData15;
        private System.Windows.Forms.Label lblSLevel;
        private System.Windows.Forms.Label lbldB;
        private System.Windows.Forms.Label lblTest;
        /// <summary>
        /// A one-pixel white bar at y 8, underneath the "Multi Peak" title.
        /// </summary>
        private System.Windows.Forms.Label Line;
        /// <summary>
        /// There is one No./Wl(nm)/Level(dBm) header set per column, at y 16, directly above that
        /// column's five peak rows.
        /// </summary>
        private System.Windows.Forms.Label lblTitleNo1;
        private System.Windows.Forms.Label lblTitleWl1;
        private System.Windows.Forms.Label lblTitleLevel1;
        private System.Windows.Forms.Label lblTitleNo2;
        private System.Windows.Forms.Label lblTitleNo3;
        private System.Windows.Forms.Label lblTitleWl2;
        private System.Windows.Forms.Label lblTitleWl3;
        private System.Windows.Forms.Label lblTitleLevel2;
        private System.Windows.Forms.Label lblTitleLevel3;
        /// <summary>
        /// Replaced on each Setdatas call; SetResultTable reads its PeakCount and Detail.
        /// </summary>
        protected OsaClassLibrary.ResultWDM m_Result;               // 측정 결과 데이터
        protected ViewParamLib m_ParamLib;                          // 파라미터 목록 참조
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Lets the table loop address the fifteen designer controls by index; filled in
        /// SetParameter.
        /// </summary>
        private MultiPeakData[] m_PeakDatas = new MultiPeakData[(int)WDMData.count];
        private System.Windows.Forms.Label lblSignalLevel;
        private ValueDispCtrl m_SignalLevel;
        /// <summary>
        /// Bandwidth value, drawn between the "(" label and the "nm)" label at x 246 to 322.
        /// </summary>
        private DispValueDispCtrl m_SigmaPowBW;
        private DisplayLabel m_SigmaPow;
        private DisplayLabel m_SigmaPowUnit;                          // 광 측정 단위

        /// <summary>
        /// InitializeComponent must run before SetParameter, because binding and the first table
        /// fill touch the designer controls.
        /// </summary>
        public MultiPeakDispCtrl()
        {
            // 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
            InitializeComponent();
            // 파라미터 목록 참조
            m_ParamLib = ViewParamLib.GetInstance();
            // Without the parameter list no parameters are bound and no result is loaded, so the
            // designer text stays on screen.
            if (m_ParamLib != null)
            {
                SetParameter();
            }
        }

        /// <summary>
        /// 사용중인 모든 자원을 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag is false on the finalizer path, and then only the base class
            // runs.
            if (disposing)
            {
                // InitializeComponent here never assigns components, so it stays null unless it is
                // set elsewhere.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Control disposes the child controls added to Controls, including the
            // fifteen peak rows.
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드
        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTest = new System.Windows.Forms.Label();
            this.Line = new System.Windows.Forms.Label();
            this.m_lblSliceLevelResult = new System.Windows.Forms.Label();
            this.m_PeakSliceLevel = new ValueDispCtrl();
            this.m_lblPeakCount = new System.Windows.Forms.Label();
            this.lblSLevel = new System.Windows.Forms.Label();
            this.lbldB = new System.Windows.Forms.Label();
            this.lbldBm = new System.Windows.Forms.Label();
            this.multiPeakData1 = new OsaView.Application.MultiPeakData();
            this.lblTitleNo1 = new System.Windows.Forms.Label();
            this.multiPeakData2 = new OsaView.Application.MultiPeakData();
            this.multiPeakData3 = new OsaView.Application.MultiPeakData();
            this.multiPeakData4 = new OsaView.Application.MultiPeakData();
            this.multiPeakData5 = new OsaView.Application.MultiPeakData();
            this.multiPeakData6 = new OsaView.Application.MultiPeakData();
            this.multiPeakData7 = new OsaView.Application.MultiPeakData();
            this.multiPeakData8 = new OsaView.Application.MultiPeakData();
            this.multiPeakData9 = new OsaView.Application.MultiPeakData();
            this.multiPeakData10 = new OsaView.Application.MultiPeakData();
            this.multiPeakData11 = new OsaView.Application.MultiPeakData();
            this.multiPeakData12 = new OsaView.Application.MultiPeakData();
            this.multiPeakData13 = new OsaView.Application.MultiPeakData();
            this.multiPeakData14 = new OsaView.Application.MultiPeakData();
            this.multiPeakData15 = new OsaView.Application.MultiPeakData();
            this.lblTitleWl1 = new System.Windows.Forms.Label();
            this.lblTitleLevel1 = new System.Windows.Forms.Label();
            this.lblTitleNo2 = new System.Windows.Forms.Label();
            this.lblTitleNo3 = new System.Windows.Forms.Label();
            this.lblTitleWl2 = new System.Windows.Forms.Label();
            this.lblTitleWl3 = new System.Windows.Forms.Label();
            this.lblTitleLevel2 = new System.Windows.Forms.Label();
            this.lblTitleLevel3 = new System.Windows.Forms.Label();
            this.lblPeakCount = new System.Windows.Forms.Label();
            this.lblSignalLevel = new System.Windows.Forms.Label();
            this.m_SignalLevel = new ValueDispCtrl();
            this.m_SigmaPowBW = new DispValueDispCtrl();
            this.m_SigmaPow = new DisplayLabel();
            this.m_SigmaPowUnit = new DisplayLabel();
            this.SuspendLayout();
            // 
            // lblTest
            // 
            this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTest.ForeColor = System.Drawing.Color.White;
            this.lblTest.Location = new System.Drawing.Point(15, 0);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(74, 16);
            this.lblTest.TabIndex = 80;
            this.lblTest.Text = "Multi Peak";
            // 
            // Line
            // 
            this.Line.BackColor = System.Drawing.Color.White;
            this.Line.Location = new System.Drawing.Point(0, 8);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(98, 1);
            this.Line.TabIndex = 79;
            this.Line.Text = "label1";
            // 
            // m_lblSliceLevelResult
            // 
            this.m_lblSliceLevelResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_lblSliceLevelResult.ForeColor = System.Drawing.Color.White;
            this.m_lblSliceLevelResult.Location = new System.Drawing.Point(451, 0);
            this.m_lblSliceLevelResult.Name = "m_lblSliceLevelResult";
            this.m_lblSliceLevelResult.Size = new System.Drawing.Size(64, 16);
            this.m_lblSliceLevelResult.TabIndex = 81;
            this.m_lblSliceLevelResult.Text = "999.99";
            this.m_lblSliceLevelResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_PeakSliceLevel
            // 
            this.m_PeakSliceLevel.BackColor = System.Drawing.Color.Black;
            this.m_PeakSliceLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_PeakSliceLevel.Location = new System.Drawing.Point(366, 0);
            this.m_PeakSliceLevel.Name = "m_PeakSliceLevel";
            this.m_PeakSliceLevel.Size = new System.Drawing.Size(64, 16);
            this.m_PeakSliceLevel.TabIndex = 82;
            // 
            // m_lblPeakCount
            // 
            this.m_lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_lblPeakCount.ForeColor = System.Drawing.Color.White;
            this.m_lblPeakCount.Location = new System.Drawing.Point(640, 0);
            this.m_lblPeakCount.Name = "m_lblPeakCount";
            this.m_lblPeakCount.Size = new System.Drawing.Size(40, 16);
            this.m_lblPeakCount.TabIndex = 83;
            this.m_lblPeakCount.Text = "300";
            this.m_lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSLevel
            // 
            this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSLevel.ForeColor = System.Drawing.Color.White;
            this.lblSLevel.Location = new System.Drawing.Point(343, 0);
            this.lblSLevel.Name = "lblSLevel";
            this.lblSLevel.Size = new System.Drawing.Size(54, 16);
            this.lblSLevel.TabIndex = 84;
            this.lblSLevel.Text = "S.Level  ";
            this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbldB
            // 
            this.lbldB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbldB.ForeColor = System.Drawing.Color.White;
            this.lbldB.Location = new System.Drawing.Point(430, 0);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(32, 16);
            this.lbldB.TabIndex = 85;
            this.lbldB.Text = "dB (";
            this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbldBm
            // 
            this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbldBm.ForeColor = System.Drawing.Color.White;
            this.lbldBm.Location = new System.Drawing.Point(512, 0);
            this.lbldBm.Name = "lbldBm";
            this.lbldBm.Size = new System.Drawing.Size(48, 16);
            this.lbldBm.TabIndex = 86;
            this.lbldBm.Text = " dBm )";
            this.lbldBm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // multiPeakData1
            // 
            this.multiPeakData1.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData1.Location = new System.Drawing.Point(0, 32);
            this.multiPeakData1.Name = "multiPeakData1";
            this.multiPeakData1.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData1.TabIndex = 87;
            // 
            // lblTitleNo1
            // 
            this.lblTitleNo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleNo1.ForeColor = System.Drawing.Color.White;
            this.lblTitleNo1.Location = new System.Drawing.Point(13, 16);
            this.lblTitleNo1.Name = "lblTitleNo1";
            this.lblTitleNo1.Size = new System.Drawing.Size(27, 16);
            this.lblTitleNo1.TabIndex = 88;
            this.lblTitleNo1.Text = "No.";
            this.lblTitleNo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // multiPeakData2
            // 
            this.multiPeakData2.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData2.Location = new System.Drawing.Point(0, 48);
            this.multiPeakData2.Name = "multiPeakData2";
            this.multiPeakData2.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData2.TabIndex = 89;
            // 
            // multiPeakData3
            // 
            this.multiPeakData3.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData3.Location = new System.Drawing.Point(0, 64);
            this.multiPeakData3.Name = "multiPeakData3";
            this.multiPeakData3.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData3.TabIndex = 90;
            // 
            // multiPeakData4
            // 
            this.multiPeakData4.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData4.Location = new System.Drawing.Point(0, 80);
            this.multiPeakData4.Name = "multiPeakData4";
            this.multiPeakData4.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData4.TabIndex = 91;
            // 
            // multiPeakData5
            // 
            this.multiPeakData5.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData5.Location = new System.Drawing.Point(0, 96);
            this.multiPeakData5.Name = "multiPeakData5";
            this.multiPeakData5.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData5.TabIndex = 92;
            // 
            // multiPeakData6
            // 
            this.multiPeakData6.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData6.Location = new System.Drawing.Point(228, 32);
            this.multiPeakData6.Name = "multiPeakData6";
            this.multiPeakData6.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData6.TabIndex = 93;
            // 
            // multiPeakData7
            // 
            this.multiPeakData7.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData7.Location = new System.Drawing.Point(228, 48);
            this.multiPeakData7.Name = "multiPeakData7";
            this.multiPeakData7.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData7.TabIndex = 94;
            // 
            // multiPeakData8
            // 
            this.multiPeakData8.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData8.Location = new System.Drawing.Point(228, 64);
            this.multiPeakData8.Name = "multiPeakData8";
            this.multiPeakData8.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData8.TabIndex = 95;
            // 
            // multiPeakData9
            // 
            this.multiPeakData9.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData9.Location = new System.Drawing.Point(228, 80);
            this.multiPeakData9.Name = "multiPeakData9";
            this.multiPeakData9.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData9.TabIndex = 96;
            // 
            // multiPeakData10
            // 
            this.multiPeakData10.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData10.Location = new System.Drawing.Point(228, 96);
            this.multiPeakData10.Name = "multiPeakData10";
            this.multiPeakData10.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData10.TabIndex = 97;
            // 
            // multiPeakData11
            // 
            this.multiPeakData11.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData11.Location = new System.Drawing.Point(456, 32);
            this.multiPeakData11.Name = "multiPeakData11";
            this.multiPeakData11.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData11.TabIndex = 98;
            // 
            // multiPeakData12
            // 
            this.multiPeakData12.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData12.Location = new System.Drawing.Point(456, 48);
            this.multiPeakData12.Name = "multiPeakData12";
            this.multiPeakData12.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData12.TabIndex = 99;
            // 
            // multiPeakData13
            // 
            this.multiPeakData13.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData13.Location = new System.Drawing.Point(456, 64);
            this.multiPeakData13.Name = "multiPeakData13";
            this.multiPeakData13.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData13.TabIndex = 100;
            // 
            // multiPeakData14
            // 
            this.multiPeakData14.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData14.Location = new System.Drawing.Point(456, 80);
            this.multiPeakData14.Name = "multiPeakData14";
            this.multiPeakData14.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData14.TabIndex = 101;
            // 
            // multiPeakData15
            // 
            this.multiPeakData15.BackColor = System.Drawing.SystemColors.ControlText;
            this.multiPeakData15.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.multiPeakData15.Location = new System.Drawing.Point(456, 96);
            this.multiPeakData15.Name = "multiPeakData15";
            this.multiPeakData15.Size = new System.Drawing.Size(216, 16);
            this.multiPeakData15.TabIndex = 102;
            // 
            // lblTitleWl1
            // 
            this.lblTitleWl1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleWl1.ForeColor = System.Drawing.Color.White;
            this.lblTitleWl1.Location = new System.Drawing.Point(72, 16);
            this.lblTitleWl1.Name = "lblTitleWl1";
            this.lblTitleWl1.Size = new System.Drawing.Size(56, 16);
            this.lblTitleWl1.TabIndex = 88;
            this.lblTitleWl1.Text = "Wl(nm)";
            this.lblTitleWl1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleLevel1
            // 
            this.lblTitleLevel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleLevel1.ForeColor = System.Drawing.Color.White;
            this.lblTitleLevel1.Location = new System.Drawing.Point(144, 16);
            this.lblTitleLevel1.Name = "lblTitleLevel1";
            this.lblTitleLevel1.Size = new System.Drawing.Size(80, 16);
            this.lblTitleLevel1.TabIndex = 88;
            this.lblTitleLevel1.Text = "Level(dBm)";
            this.lblTitleLevel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleNo2
            // 
            this.lblTitleNo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleNo2.ForeColor = System.Drawing.Color.White;
            this.lblTitleNo2.Location = new System.Drawing.Point(240, 16);
            this.lblTitleNo2.Name = "lblTitleNo2";
            this.lblTitleNo2.Size = new System.Drawing.Size(27, 16);
            this.lblTitleNo2.TabIndex = 88;
            this.lblTitleNo2.Text = "No.";
            this.lblTitleNo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleNo3
            // 
            this.lblTitleNo3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleNo3.ForeColor = System.Drawing.Color.White;
            this.lblTitleNo3.Location = new System.Drawing.Point(469, 16);
            this.lblTitleNo3.Name = "lblTitleNo3";
            this.lblTitleNo3.Size = new System.Drawing.Size(27, 16);
            this.lblTitleNo3.TabIndex = 88;
            this.lblTitleNo3.Text = "No.";
            this.lblTitleNo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleWl2
            // 
            this.lblTitleWl2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleWl2.ForeColor = System.Drawing.Color.White;
            this.lblTitleWl2.Location = new System.Drawing.Point(300, 16);
            this.lblTitleWl2.Name = "lblTitleWl2";
            this.lblTitleWl2.Size = new System.Drawing.Size(56, 16);
            this.lblTitleWl2.TabIndex = 88;
            this.lblTitleWl2.Text = "Wl(nm)";
            this.lblTitleWl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleWl3
            // 
            this.lblTitleWl3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleWl3.ForeColor = System.Drawing.Color.White;
            this.lblTitleWl3.Location = new System.Drawing.Point(527, 16);
            this.lblTitleWl3.Name = "lblTitleWl3";
            this.lblTitleWl3.Size = new System.Drawing.Size(56, 16);
            this.lblTitleWl3.TabIndex = 88;
            this.lblTitleWl3.Text = "Wl(nm)";
            this.lblTitleWl3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleLevel2
            // 
            this.lblTitleLevel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleLevel2.ForeColor = System.Drawing.Color.White;
            this.lblTitleLevel2.Location = new System.Drawing.Point(370, 16);
            this.lblTitleLevel2.Name = "lblTitleLevel2";
            this.lblTitleLevel2.Size = new System.Drawing.Size(80, 16);
            this.lblTitleLevel2.TabIndex = 88;
            this.lblTitleLevel2.Text = "Level(dBm)";
            this.lblTitleLevel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitleLevel3
            // 
            this.lblTitleLevel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitleLevel3.ForeColor = System.Drawing.Color.White;
            this.lblTitleLevel3.Location = new System.Drawing.Point(597, 16);
            this.lblTitleLevel3.Name = "lblTitleLevel3";
            this.lblTitleLevel3.Size = new System.Drawing.Size(80, 16);
            this.lblTitleLevel3.TabIndex = 88;
            this.lblTitleLevel3.Text = "Level(dBm)";
            this.lblTitleLevel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPeakCount
            // 
            this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblPeakCount.ForeColor = System.Drawing.Color.White;
            this.lblPeakCount.Location = new System.Drawing.Point(568, 0);
            this.lblPeakCount.Name = "lblPeakCount";
            this.lblPeakCount.Size = new System.Drawing.Size(80, 16);
            this.lblPeakCount.TabIndex = 86;
            this.lblPeakCount.Text = "Peak Count";
            this.lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSignalLevel
            // 
            this.lblSignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSignalLevel.ForeColor = System.Drawing.Color.White;
            this.lblSignalLevel.Location = new System.Drawing.Point(107, 0);
            this.lblSignalLevel.Name = "lblSignalLevel";
            this.lblSignalLevel.Size = new System.Drawing.Size(84, 16);
            this.lblSignalLevel.TabIndex = 104;
            this.lblSignalLevel.Text = "Signal Level";
            this.lblSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_SignalLevel
            // 
            this.m_SignalLevel.BackColor = System.Drawing.Color.Black;
            this.m_SignalLevel.Location = new System.Drawing.Point(190, 0);
            this.m_SignalLevel.Name = "m_SignalLevel";
            this.m_SignalLevel.Size = new System.Drawing.Size(56, 16);
            this.m_SignalLevel.TabIndex = 120;
            // 
            // m_SigmaPowBW
            // 
            this.m_SigmaPowBW.BackColor = System.Drawing.SystemColors.InfoText;
            this.m_SigmaPowBW.Location = new System.Drawing.Point(255, 0);
            this.m_SigmaPowBW.Name = "m_SigmaPowBW";
            this.m_SigmaPowBW.Size = new System.Drawing.Size(35, 16);
            this.m_SigmaPowBW.TabIndex = 127;
            // 
            // m_SigmaPow
            // 
            this.m_SigmaPow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_SigmaPow.ForeColor = System.Drawing.Color.White;
            this.m_SigmaPow.Location = new System.Drawing.Point(246, 0);
            this.m_SigmaPow.Name = "m_SigmaPow";
            this.m_SigmaPow.Size = new System.Drawing.Size(10, 16);
            this.m_SigmaPow.TabIndex = 126;
            this.m_SigmaPow.Text = "(";
            this.m_SigmaPow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_SigmaPowUnit
            // 
            this.m_SigmaPowUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_SigmaPowUnit.ForeColor = System.Drawing.Color.White;
            this.m_SigmaPowUnit.Location = new System.Drawing.Point(290, 0);
            this.m_SigmaPowUnit.Name = "m_SigmaPowUnit";
            this.m_SigmaPowUnit.Size = new System.Drawing.Size(32, 16);
            this.m_SigmaPowUnit.TabIndex = 125;
            this.m_SigmaPowUnit.Text = "nm)";
            this.m_SigmaPowUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiPeakDispCtrl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_SigmaPowBW);
            this.Controls.Add(this.m_SigmaPow);
            this.Controls.Add(this.m_SigmaPowUnit);
            this.Controls.Add(this.m_SignalLevel);
            this.Controls.Add(this.lblSignalLevel);
            this.Controls.Add(this.lblSLevel);
            this.Controls.Add(this.m_PeakSliceLevel);
            this.Controls.Add(this.lblPeakCount);
            this.Controls.Add(this.multiPeakData15);
            this.Controls.Add(this.multiPeakData14);
            this.Controls.Add(this.multiPeakData13);
            this.Controls.Add(this.multiPeakData12);
            this.Controls.Add(this.multiPeakData11);
            this.Controls.Add(this.multiPeakData10);
            this.Controls.Add(this.multiPeakData9);
            this.Controls.Add(this.multiPeakData8);
            this.Controls.Add(this.multiPeakData7);
            this.Controls.Add(this.multiPeakData6);
            this.Controls.Add(this.multiPeakData5);
            this.Controls.Add(this.multiPeakData4);
            this.Controls.Add(this.multiPeakData3);
            this.Controls.Add(this.multiPeakData2);
            this.Controls.Add(this.lblTitleNo1);
            this.Controls.Add(this.multiPeakData1);
            this.Controls.Add(this.lbldBm);
            this.Controls.Add(this.lbldB);
            this.Controls.Add(this.m_lblPeakCount);
            this.Controls.Add(this.m_lblSliceLevelResult);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.Line);
            this.Controls.Add(this.lblTitleWl1);
            this.Controls.Add(this.lblTitleLevel1);
            this.Controls.Add(this.lblTitleNo2);
            this.Controls.Add(this.lblTitleNo3);
            this.Controls.Add(this.lblTitleWl2);
            this.Controls.Add(this.lblTitleWl3);
            this.Controls.Add(this.lblTitleLevel2);
            this.Controls.Add(this.lblTitleLevel3);
            this.Name = "MultiPeakDispCtrl";
            this.Size = new System.Drawing.Size(680, 112);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 파라미터 참조 연결
        /// </summary>
        protected void SetParameter()
        {
            // Slot order fixes the reading order: slots 0 to 4 are the left column, 5 to 9 the
            // middle and 10 to 14 the right, top to bottom.
            m_PeakDatas[0] = multiPeakData1;
            m_PeakDatas[1] = multiPeakData2;
            m_PeakDatas[2] = multiPeakData3;
            m_PeakDatas[3] = multiPeakData4;
            m_PeakDatas[4] = multiPeakData5;
            m_PeakDatas[5] = multiPeakData6;
            m_PeakDatas[6] = multiPeakData7;
            m_PeakDatas[7] = multiPeakData8;
            m_PeakDatas[8] = multiPeakData9;
            m_PeakDatas[9] = multiPeakData10;
            m_PeakDatas[10] = multiPeakData11;
            m_PeakDatas[11] = multiPeakData12;
            m_PeakDatas[12] = multiPeakData13;
            m_PeakDatas[13] = multiPeakData14;
            m_PeakDatas[14] = multiPeakData15;
            //파라미터 Slice Level 설정
            m_PeakSliceLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PEAK_SLICE_LEVEL), false);
            // Right-aligns the parameter value so it sits against the "dB (" label, matching the
            // MiddleRight result label.
            m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);

            // Signal level value, bound to the signal detection type parameter.
            m_SignalLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE), false);
            // The same signal level parameter drives the bracketed bandwidth group next to the
            // signal level value.
            m_SigmaPow.ParameterSet(LabelType.Visible, 1, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE));
            m_SigmaPowUnit.ParameterSet(LabelType.Visible, 1, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE));
            // Takes the detection type parameter and the signal bandwidth parameter together, so
            // the bracket group follows both.
            m_SigmaPowBW.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE), 1, m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW), false);

            //파라미터 After Notification이벤트 처리 루틴에 Delegate형식으로 이벤트 핸들러 등록
            m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PAGE_TOP_NO).AddAfterNotification(SetResultTable);

            // Must run after the slot array is filled, because the first table refresh indexes
            // m_PeakDatas.
            Setdatas();
        }

        /// <summary>
        /// 측정 결과 설정
        /// </summary>
        public virtual void Setdatas()
        {
            // 측정 결과값 참조
            m_Result = WDMResultData.GetInstance().GetResultData();
            // Must follow the assignment, because SetResult and SetResultTable dereference
            // m_Result.
            SetResult();
        }

        /// <summary>
        /// Peak 검출시 측정결과를 화면에 표시
        /// </summary>
        protected virtual void SetResult()
        {
            // Slice level is shown with 2 decimal places and the peak count with none.
            m_lblSliceLevelResult.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSliceLevel, 3, 2);                 // 측정 결과 표시
            // Summary texts are rewritten on each refresh, whatever page of the table is shown.
            m_lblPeakCount.Text = MeasureResultBase.GetStringValue(m_Result.PeakCount, 3, 0);
            // Also registered as the peak index change handler; here it is called directly with
            // placeholder arguments, which it ignores.
            SetResultTable(0, null);
        }

        /// <summary>
        /// 표시중인 Peak를 선택할 때 측정결과를 화면에 표시
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        protected virtual void SetResultTable(long id, object newvalue)
        {
            // i walks the screen slots, while ln_peakIndex walks the peaks independently.
            long i;
            // The parameter holds a 1-based peak number; subtracting 1 gives the index into
            // m_Result.Detail, and values of 0 or below clamp to the first peak.
            long ln_peakIndex = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_WDM_PAGE_TOP_NO) - 1;
            // For example, a page top number of 0 gives -1, which clamps to 0, so the table starts
            // at peak 1.
            if (ln_peakIndex < 0) ln_peakIndex = 0;
            // Fills the fifteen slots with consecutive peaks starting at the chosen one, e.g. peak
            // number 4 with PeakCount 10 shows peaks 4 to 10 in slots 0 to 6 and hides slots 7 to
            // 14.
            for (i = 0; i < (int)WDMData.count; i++)
            {
                // Slots past the last detected peak are hidden rather than cleared, so stale
                // values are never shown for them.
                if (ln_peakIndex < m_Result.PeakCount)
                {
                    // The displayed number is the 1-based peak number, not the array index.
                    m_PeakDatas[i].SetResult(ln_peakIndex + 1, m_Result.Detail[ln_peakIndex]);
                    // Set explicitly because an earlier refresh with fewer peaks may have hidden
                    // this slot.
                    m_PeakDatas[i].Visible = true;
                }
                else
                {
                    // With PeakCount 0, or a page top number past the last peak, every slot is
                    // hidden.
                    m_PeakDatas[i].Visible = false;
                }

                // Advances even for hidden slots; since it only grows, once it passes PeakCount
                // every later slot stays hidden.
                ln_peakIndex++;
            }
        }

        /// <summary>
        ///  WDM의 Peak 개수
        /// </summary>
        private enum WDMData
        {
            /// <summary>
            /// Number of peak slots on screen; m_PeakDatas is sized from it, so it must match the
            /// number of multiPeakData controls.
            /// </summary>
            count = 15
        };

    }
}
