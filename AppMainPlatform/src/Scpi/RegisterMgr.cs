/*
 * Holds named status registers in a hierarchy where each register may report into a registered
 * parent through one bit, and fans bulk operations out to all of them. AddRegister stores each
 * entry as an object[3] of register, parent name and bit mask, and it requires the parent to exist
 * first, so every chain ends at a top-level register. SetRegisterCondition pushes a condition
 * change up the chain by recursion. Reading an EVENt value or clearing the status drops the
 * parent's summary bit through ClearSummary. The bulk methods walk the dictionary and call the
 * matching ExtendedRegister method on each entry.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// 下位レジスタと上位レジスタの関係を定義したオブジェクトで全レジスタを管理するクラスです　[LOGGER 保護対象可]
    /// </summary>
    public class RegisterMgr
    {
        /// <summary>
        /// レジスタ情報Obj配列の参照indexを管理します 
        /// </summary>
        private enum aryIndex : int
        {
            /// <summary>
            /// These are slot numbers inside each dictionary value, and MaxCount is the array
            /// length.
            /// </summary>
            Register = 0, ReporeRegName = 1, ReportRegBit = 2, MaxCount = 3
        };
        /// <summary>
        /// <para>Key:レジスタ名 </para> 
        /// <para>Value:object[3]のOB配列(格納エレメント定義にaryIndex enumを使用)</para>
        /// <para>[aryIndex.Register]ExtendedRegister BITレジスタOb</para>
        /// <para>[aryIndex.ReporeRegName]string 上位レジスタ名</para>
        /// <para>[aryIndex.ReportRegBit]int 上位レジスタのBIT 配列ではなくBITの値そのもので格納</para>
        /// </summary>
        private System.Collections.Specialized.ListDictionary m_RegisterDictionary;
        /// <summary>
        /// SCPI拡張規格のレジスタを管理するObjのコンストラクタです
        /// </summary>
        public RegisterMgr()
        {
            m_RegisterDictionary = new System.Collections.Specialized.ListDictionary();
        }
        /// <summary>
        /// レジスタを登録するメソッドです
        /// </summary>
        /// <param name="regName">登録するObjのKey</param>
        /// <param name="reg">登録するObj</param>
        /// <param name="reportRegName">Objのレジスタ状態が上位に伝播する場合に指定</param>
        /// <param name="reportBit">下位のレジスタのBITをORにより上位のレジスタと関連付ける設定</param>
        /// <returns>設定成功の可否</returns>
        public bool AddRegister(string regName, ExtendedRegister reg, string reportRegName, int reportBit)
        {
            // Registers with a parent may use report bits 0..14; top-level registers are limited
            // to 0..7 below.
            int maxBit = 14;
            if ((regName == null) || (regName.Length == 0) || (m_RegisterDictionary.Contains(regName)))
            {
                return false; // 未指定及び重複指定不可
            }
            if (reportRegName == null)
            {
                reportRegName = string.Empty; // 上位レジスタ無し
            }
            // Because a parent must already be registered and names can't repeat, parent links
            // can't form a cycle, which the recursion in SetRegisterCondition depends on.
            if ((reportRegName != null) && (reportRegName.Length != 0) && !m_RegisterDictionary.Contains(reportRegName))
            {
                return false; // 未登録の上位レジスタを指定されても登録不可
            }
            if (reg == null)
            {
                return false; // null参照は不可
            }
            if (reportRegName.Length == 0) // 上位レジスタ無しの場合はMaxBITが異なる
            {
                maxBit = 7;
            }
            // Example: a top-level register with reportBit 8 is refused, while a register with a
            // parent and reportBit 8 is accepted.
            if ((0 > reportBit) || (reportBit > maxBit))
            {
                return false; // 範囲外のBITは登録不可
            }
            // The bit number is stored as a mask: reportBit 3 is stored as 8, and that mask is the
            // value the parent's condition is later set or cleared with.
            object[] regObj = new object[(int)aryIndex.MaxCount]{reg, reportRegName, (1 << reportBit)};
            m_RegisterDictionary.Add(regName, regObj); // 登録
            return true;
        }
        /// <summary>
        /// レジスタのInitializeメソッドを呼び出すメソッドです
        /// </summary>
        public void InitializeRegister()
        {
            foreach (System.Collections.DictionaryEntry item in m_RegisterDictionary)
            {
                ((ExtendedRegister)((object[])item.Value)[(int)aryIndex.Register]).Initialize();
            }
        }
        /// <summary>
        /// レジスタのPresetメソッドを呼び出すメソッドです
        /// </summary>
        public void PresetRegister()
        {
            foreach (System.Collections.DictionaryEntry item in m_RegisterDictionary)
            {
                ((ExtendedRegister)((object[])item.Value)[(int)aryIndex.Register]).Preset();
            }
        }
        /// <summary>
        /// レジスタのClearメソッドを呼び出すメソッドです
        /// </summary>
        public void ClearStatusRegister()
        {
            foreach (System.Collections.DictionaryEntry item in m_RegisterDictionary)
            {
                ((ExtendedRegister)((object[])item.Value)[(int)aryIndex.Register]).Clear();
                // After clearing, a register with a parent also drops its bit from the parent's
                // condition; a top-level register has nothing to propagate.
                ClearSummary((object[])item.Value);
            }
        }
        /// <summary>
        /// レジスタのResetConditionを呼び出すメソッドです
        /// </summary>
        public void ResetConditionRegister()
        {
            foreach (System.Collections.DictionaryEntry item in m_RegisterDictionary)
            {
                ((ExtendedRegister)((object[])item.Value)[(int)aryIndex.Register]).ResetCondition();
            }
        }
        /// <summary>
        /// 指定レジスタの値を返します　SCPI 規格正規の送受レジスタを使用してください
        /// </summary>
        /// <param name="regName">登録済みの参照KEY名</param>
        /// <param name="regType">レジスタの種類</param>
        /// <returns>登録が無い場合は-1 Eventレジスタのみ下位がClearされている場合サマリレジスタのBITは戻り値に反映されない</returns>
        public int GetRegisterValue(string regName, ScpiRegType regType)
        {
            // The top-level mask returned through the full overload is discarded here.
            int ignoreBitStb = 0;
            return GetRegisterValue(regName, regType, ref ignoreBitStb);
        }
        /// <summary>
        /// 指定レジスタの値を返します　下位レジスタに登録済みの場合の上位レジスタ状態をrefの引数にて返します
        /// </summary>
        /// <param name="regName">登録済みの参照名</param>
        /// <param name="regType">登録済みのレジスタの種類</param>
        /// <param name="clearBitStb">下位のレジスタの設定済みのBITの値がClearされ空になった場合 上位レジスタを返却</param>
        /// <returns>登録が無い場合は-1 Eventレジスタのみ下位がClearされている場合サマリレジスタのBITは戻り値に反映されない</returns>
        public int GetRegisterValue(string regName, ScpiRegType regType, ref int clearBitStb)
        {
            // -1 is returned for a missing or empty name and for any regType the switch does not
            // handle.
            int retVal = -1;
            clearBitStb = 0;
            if ((regName == null) || (regName.Length == 0) || (!m_RegisterDictionary.Contains(regName)))
            {
                return retVal;
            }
            ExtendedRegister eReg = (ExtendedRegister)((object[])m_RegisterDictionary[regName])[(int)aryIndex.Register];
            switch (regType)
            {
                case ScpiRegType.CONDition:
                    retVal = eReg.Condition;
                    break;
                case ScpiRegType.PTRansition:
                    retVal = eReg.PTransition;
                    break;
                case ScpiRegType.NTRansition:
                    retVal = eReg.NTransition;
                    break;
                case ScpiRegType.EVENt:
                    int eventStatus = 0;
                    eReg.GetEvent(ref eventStatus);
                    retVal = eventStatus;
                    // Reading the event value also drops this register's summary bit from its
                    // parent's condition. A top-level register has no parent, so its own mask is
                    // handed back in clearBitStb instead; for a register with a parent,
                    // clearBitStb stays 0.
                    if (!ClearSummary((object[])m_RegisterDictionary[regName]))
                    {
                        clearBitStb = (int)((object[])m_RegisterDictionary[regName])[(int)aryIndex.ReportRegBit];
                    }
                    break;
                case ScpiRegType.ENABle:
                    retVal = eReg.EventEnable;
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// 指定レジスタのEnableビットの値に基づきCondition操作を行なう
        /// </summary>
        /// <param name="regName">設定するレジスタのKEY名</param>
        /// <param name="regValue">設定するEnableレジスタのBIT配列を示す値</param>
        /// <param name="bitSet">Set：Trueで上位レジスタに変更があった際のマージの内容 Riseの場合1のBIT Fallの場合0のBITの値</param>
        /// <returns>上位レジスタに設定変更があった場合変更されたBITを1でReturnする　無い場合ResultSuccessのみ</returns>
        /// <remarks>上位レジスタへの伝播はシステム時間が一度きりで伝播します。ブロビジョニングによる順序関連無し</remarks>
        public int SetRegisterCondition(string regName, int regValue, bool bitSet)
        {
            int summaryBit = 0;
            if (regName == null) // nullは常にNGで応答　0x00.0x00.0x00等のincomingを意図
            {
                return 0;
            }
            // An empty name with 0xffff and a fall request is the only way to reset the condition
            // of every register at once.
            if ((regName.Length == 0) && (0xffff == regValue) && (!bitSet)) // 関知しないビットを全クリアさせた
            {
                ResetConditionRegister();
                return 0;
            }
            // 以下はパラメータとしての失当
            if (!m_RegisterDictionary.Contains(regName))
            {
                return 0;
            }
            // Values outside 16 bits are ignored and return 0.
            if (regValue < 0 || regValue > 0xffff)
            {
                return 0;
            }
            object[] regObj = (object[])m_RegisterDictionary[regName];
            ExtendedRegister reg = (ExtendedRegister)regObj[(int)aryIndex.Register];
            BitSet bitMove = BitSet.None;
            // The lock covers only this register's own SetCondition; the parent below is locked
            // separately inside the recursive call.
            lock (reg)
            {
                bitMove = reg.SetCondition(regValue, (bitSet ? BitSet.Rise : BitSet.Fall));
            }
            // Only a reported change moves up the chain, and any change other than Rise is passed
            // up as a fall.
            if (bitMove != BitSet.None)
            {
                int regBit = (int)regObj[(int)aryIndex.ReportRegBit];
                if (((string)regObj[(int)aryIndex.ReporeRegName]).Length != 0)
                {
                    // The parent's condition is set with this register's mask, and the parent's
                    // own result propagates further. Example: A reports to B with bit 2 (mask 4),
                    // and B is top-level with bit 3 (mask 8); a rise in A sets mask 4 in B, and if
                    // B also rises the call returns 8.
                    summaryBit = SetRegisterCondition((string)regObj[(int)aryIndex.ReporeRegName], regBit, (BitSet.Rise == bitMove) ? true : false);
                }
                else
                {
                    // At the top of the chain the register's own mask is returned, so a nonzero
                    // result is always the mask of a top-level register.
                    summaryBit = regBit;
                }
            }
            return summaryBit;
        }
        /// <summary>
        /// 指定レジスタのPtransitionレジスタの設定を行ないます
        /// </summary>
        /// <param name="regName">指定のレジスタKEY名</param>
        /// <param name="regValue">設定値</param>
        /// <remarks>不正Key、不正値の場合成功しない（戻り値無し、Error処理が無いため容認されているかの確認にご利用ください）</remarks>
        public void SetRegisterPTransition(string regName, int regValue)
        {
            // Unlike the condition setter, the transition and enable setters give no result: an
            // unknown name or a value outside 0..0xffff is simply ignored.
            if ((regName == null) || (regName.Length == 0) || (!m_RegisterDictionary.Contains(regName)))
            {
                return;
            }
            if (regValue < 0 || regValue > 0xffff)
            {
                return;
            }
            ((ExtendedRegister)((object[])m_RegisterDictionary[regName])[(int)aryIndex.Register]).PTransition = regValue;
        }
        /// <summary>
        /// 指定レジスタのNTransitionレジスタの設定を行ないます
        /// </summary>
        /// <param name="regName">指定のレジスタKEY名</param>
        /// <param name="regValue">設定値</param>
        /// <remarks>不正Key、不正値の場合成功しない（戻り値無し、Error処理が無いため容認されているかの確認にご利用ください）</remarks>
        public void SetRegisterNTransition(string regName, int regValue)
        {
            if ((regName == null) || (regName.Length == 0) || (!m_RegisterDictionary.Contains(regName)))
            {
                return;
            }
            if (regValue < 0 || regValue > 0xffff)
            {
                return;
            }
            ((ExtendedRegister)((object[])m_RegisterDictionary[regName])[(int)aryIndex.Register]).NTransition = regValue;
        }
        /// <summary>
        /// 指定レジスタのEventEnableレジスタの設定を行ないます
        /// </summary>
        /// <param name="regName">指定のレジスタKEY名</param>
        /// <param name="regValue">設定値</param>
        /// <remarks>不正Key、不正値の場合成功しない（戻り値無し、Error処理が無いため容認されているかの確認にご利用ください）</remarks>
        public void SetRegisterEnable(string regName, int regValue)
        {
            if ((regName == null) || (regName.Length == 0) || (!m_RegisterDictionary.Contains(regName)))
            {
                return;
            }
            if (regValue < 0 || regValue > 0xffff)
            {
                return;
            }
            ((ExtendedRegister)((object[])m_RegisterDictionary[regName])[(int)aryIndex.Register]).EventEnable = regValue;
        }
        /// <summary>
        /// レジスタのサマリビット＝0否かの判定設定を行ないます
        /// </summary>
        /// <param name="regObj">管理対象レジスタ</param>
        /// <returns>上位レジスタのサマリビットをクリアした場合true、上位レジスタが無い場合false</returns>
        private bool ClearSummary(object[] regObj)
        {
            // Clearing the report bit in the parent's condition may itself propagate further up;
            // the return value only tells whether a parent exists.
            string reportRegName = (string)regObj[(int)aryIndex.ReporeRegName];
            if (reportRegName.Length != 0) // 下位側レジスタ処理 全BITを参照するレジスタでは上位状態への伝播は行なわない
            {
                int bitStb = (int)regObj[(int)aryIndex.ReportRegBit];
                SetRegisterCondition(reportRegName, bitStb, false); // summary処理のため伝播要/不要は問わない
                return true;
            }
            return false;
        }
    }
}
