/*
 * Event handlers for the parameter form. They track focus, blanks and edits in the manual-item
 * rows, keep the demand-interval values in step through checkNumValue, flag every accepted edit
 * through ParamsValueChanged, and route button clicks to reading or applying parameters. Several
 * handlers do nothing while bManual_IgnoreChangeEvent is true. The nested types describe a
 * background job: BackGroundParams carries the mode, the Modbus commander, the parameter
 * container, the target unit or range and the result text, and BackGroundMode names the kinds of
 * job.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorriDex
{
    public partial class frmKWParams : Form
    {
        // 他モジュールから呼び出されることがある static なフィールド
        public static WellKnownRegsCtrl WellKnownRegs = new WellKnownRegsCtrl();
        // バックグラウンド処理時の引数/リターン値格納用クラス
        private class BackGroundParams
        {
            public BackGroundMode mode;    // 現在のモード
            // 共通
            public MCComm modbus;          // Modbusコマンダオブジェクト
            // コンスタント操作も兼用
            public KWMParamsContainer unitParams;  // set/get or read されるデータ
            public string strResult;       // 処理の最後のメッセージ
            // REGMAN, CLOCK 共通操作
            public int unitId;             // アクセスする機器ID
            // 範囲指定操作
            public int unitMin;            // 範囲指定アクセス時の最小値
            public int unitMax;            // 範囲指定アクセス時の最大値

            /// <summary>
            /// Defaults to a single-unit read with no commander, no data, unit 0 and an empty
            /// result; callers set the fields that their mode uses.
            /// </summary>
            public BackGroundParams()
            {
                mode = BackGroundMode.READ_ONE;
                modbus = null;
                unitParams = null;
                unitId = 0;
                unitMin = 0;
                unitMax = 0;
                strResult = "";
            }

            // 完了時の処理（BackGroundMode と同じ値）
            public enum CommMode
            {
                /// <summary>
                /// Each value matches the BackGroundMode member with the same number; for example,
                /// ReadClock and READ_CLOCK_ONE are both 4. No member here has the value 1.
                /// </summary>
                ReadMon = 0,
                ApplyMon = 2,
                BroadcastMon = 3,
                ReadClock = 4,
                SyncSetClock = 5,
                ApplyClock = 6,
                BroadcastClock = 7,
                ReadManual = 8,
                WriteManual = 9,
                ApplyManual = 10,
                BroadcastManual = 11,
                ReadIndividual = 12,
            };
        };

        // 通信モード
        private enum BackGroundMode
        {
            /// <summary>
            /// READ_ONE is the mode the BackGroundParams constructor starts with.
            /// </summary>
            READ_ONE = 0,
            APPLY_ONE = 1,
            APPLY_RANGE = 2,
            APPLY_ALL = 3,
            READ_CLOCK_ONE = 4,
            APPLY_CLOCK_ONE = 5,
            APPLY_CLOCK_RANGE = 6,
            APPLY_CLOCK_ALL = 7,
            READ_MAN_ONE = 8,
            APPLY_MAN_ONE = 9,
            APPLY_MAN_RANGE = 10,
            APPLY_MAN_ALL = 11,
            READ_ALL_ONE = 12,
        };

        // マニュアルモードのアイテムの背景色変更
        private void comboManItem_Enter(object sender, EventArgs e)
        {
            int i;
            // Linear search for the row whose combo boxes raised the event; if none match, the
            // loop ends with i equal to NumOfManItems and no colour is set.
            for (i = 0; i < KWMParams.NumOfManItems; i++)
            {
                if (sender == comboDTWelknown[i] || sender == cbDTtype[i])
                {
                    break;
                }
            }
            if (i != KWMParams.NumOfManItems)
            {
                setManItemBackColor(i, Color.Empty);
            }
        }
        private void numManItem_Enter(object sender, EventArgs e)
        {
            int i;
            // Same lookup as comboManItem_Enter, but it matches the row's address and value boxes
            // instead.
            for (i = 0; i < KWMParams.NumOfManItems; i++)
            {
                if (sender == numDTaddr[i] || sender == numDTvalue[i])
                {
                    break;
                }
            }
            if (i != KWMParams.NumOfManItems)
            {
                setManItemBackColor(i, Color.Empty);
            }
        }
        // LEAVEEvent時にコントロールが空の場合の対応
        private void numManItem_Leave(object sender, EventArgs e)
        {
            const int DEFAULT_VAL = 0;

            // Any exception, including a sender that is not a NumericUpDown, is swallowed, and in
            // that case the change is not reported.
            try
            {
                NumericUpDown num = (NumericUpDown)sender;
                // A cleared box gets Value 0 and then has its text emptied again, so it still
                // shows as blank; ParamsValueChanged runs whether or not the box was blank.
                if (isNumBlank(num))
                {
                    // 初期値に置き換え
                    num.Value = DEFAULT_VAL;
                    num.Text = "";
                }
                // 値を変更
                ParamsValueChanged();
            }
            catch
            {
            }
        }

        // Address, Valueコントロールでの値チェック
        private void numManItem_ValueChanged(object sender, EventArgs e)
        {
            const int VALUE_BLANK = 1;
            const int DEFAULT_STRING_AREA = 0;
            const int DEFAULT_VALUE_AREA = -1;

            // While bManual_IgnoreChangeEvent is true, the whole handler is skipped, including
            // ParamsValueChanged.
            if (bManual_IgnoreChangeEvent != true)
            {
                for (int i = 0; i < KWMParams.NumOfManItems; i++)
                {
                    if (sender == numDTaddr[i])
                    {
                        // A blank address box that holds 1 is reset to 0 with the text "0"; the
                        // early return skips both checkNumValue and ParamsValueChanged for this
                        // event.
                        if (isNumBlank(numDTaddr[i]) && numDTaddr[i].Value == VALUE_BLANK)
                        {
                            // 1 -> 0
                            numDTaddr[i].Value = DEFAULT_STRING_AREA;
                            numDTaddr[i].Text = "0";
                            return;
                        }
                        else
                        {
                            // checkNumValue receives the control and its last stored value, and
                            // its result becomes the new stored value in curnumDTaddr for the next
                            // change.
                            curnumDTaddr[i] = checkNumValue(numDTaddr[i], curnumDTaddr[i]);
                        }
                        break;
                    }
                    else
                    if (sender == numDTvalue[i])
                    {
                        // Value boxes also count a blank that holds -1 as empty and reset it in
                        // the same way as a blank that holds 1.
                        if (isNumBlank(numDTvalue[i]) && (numDTvalue[i].Value == VALUE_BLANK || numDTvalue[i].Value == DEFAULT_VALUE_AREA))
                        {
                            // 1 -> 0
                            numDTvalue[i].Value = DEFAULT_STRING_AREA;
                            numDTvalue[i].Text = "0";
                            return;
                        }
                        else
                        {
                            curnumDTvalue[i] = checkNumValue(numDTvalue[i], curnumDTvalue[i]);
                        }
                        break;
                    }
                }
                // 値を変更
                ParamsValueChanged();
            }
        }

        // 閉じる前に値の変化をチェックする
        private void frmKWParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false result from saveConfirm cancels the close and keeps the form open.
            if (saveConfirm() == false)
            {
                e.Cancel = true;
            }
        }

        // イベントハンドラ類
        private void DemandType_CheckedChanged(object sender, EventArgs e)
        {
            // A change of demand type reuses the input-type handler, so item visibility is
            // refreshed before the change is flagged.
            radioDem30Input_CheckedChanged(sender, e);
        }

        private void radioDem30Method_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void radioDem30Input_CheckedChanged(object sender, EventArgs e)
        {
            setDemandItemVisible();
            ParamsValueChanged();
        }

        private void radioDem30PlsUnit_CheckedChanged(object sender, EventArgs e)
        {
            setDemandItemVisible();
            ParamsValueChanged();
        }

        private void radioDem30PlsFact_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void numCurDemandInt_ValueChanged(object sender, EventArgs e)
        {
            // The stored curCurDemandInt is passed in, and checkNumValue's result replaces it; the
            // same pattern keeps the other demand fields below in step.
            curCurDemandInt = checkNumValue((NumericUpDown)sender, curCurDemandInt);
            ParamsValueChanged();
        }

        private void numDemandInt1_ValueChanged(object sender, EventArgs e)
        {
            curDemandInt1 = checkNumValue((NumericUpDown)sender, curDemandInt1);
            ParamsValueChanged();
        }

        private void numDemandInt2_ValueChanged(object sender, EventArgs e)
        {
            curDemandInt2 = checkNumValue((NumericUpDown)sender, curDemandInt2);
            ParamsValueChanged();
        }

        private void numDem30PlsRate_ValueChanged(object sender, EventArgs e)
        {
            curDem30PlsRate = checkNumValue((NumericUpDown)sender, curDem30PlsRate);
            ParamsValueChanged();
        }

        private void ComSetting_CheckedChanged(object sender, EventArgs e)
        {
            ParamsValueChanged();
        }

        private void comboDTWelknown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bManual_IgnoreChangeEvent != true)
            {
                ApplyWelknown(sender, e);
            }
        }

        private void comboDTWelknown_TextChanged(object sender, EventArgs e)
        {
            if (bManual_IgnoreChangeEvent != true)
            {
                // The row index comes from the control name: the characters from position 15
                // onward are parsed as a 1-based number, so a name ending in "3" after the
                // 15-character prefix maps to row 2.
                int n = int.Parse(((ComboBox)sender).Name.Substring(15)) - 1;
                // The help for that row is updated before the change is flagged.
                OnUpdateRegHelp(n);
                ParamsValueChanged();
            }
        }

        // 表示ボタンクリック
        private void btnAllDisplay_Click(object sender, EventArgs e)
        {
            ReadAllRegister();
        }

        // ヘルプボタンクリック
        private void btnDTHelp_Click(object sender, EventArgs e)
        {
            OnDsignateRegHelp(sender, e);
        }

        // Clock読込
        private void btnClockRead_Click(object sender, EventArgs e)
        {
            ReadParams(true);
        }

        // Clock設定
        private void btnClockWrite_Click(object sender, EventArgs e)
        {
            ApplyParams(true);
        }

        // Designateレジスタの背景クリックチェック
        private void panelDesignate_MouseClick(object sender, MouseEventArgs e)
        {
            int i;

            // i stops at the first row where the next row's combo top lies below the click. A
            // click above comboDTWelknown[1].Top selects row 0, and a click below every row's top
            // falls through to the last row.
            for (i = 0; i < KWMParams.NumOfManItems - 1; i++)
            {
                int j = i + 1;
                if (e.Y < comboDTWelknown[j].Top)
                {
                    break;
                }
            }
            // Selecting the row's checkbox moves focus to that row.
            chkDTNo[i].Select();
        }
    }
}
