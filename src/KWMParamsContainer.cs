/*
 * Holds one unit's parameter set (KWM) and moves it between an XML file and a device reached
 * through MCComm register reads and writes. Save and Load use the serializer that the parameter
 * object supplies, and record the path in filePath only when they succeed. RecvParams fills fixed
 * settings from register blocks, while the manual-parameter methods handle a variable list in
 * ManParams whose addresses, types and values are stored per entry. RecvAllParams builds that list
 * from the WellKnown table, so WellKnown must be assigned first. Device methods report each unit's
 * outcome in Status.unitStatus, and RecvParams also sets Modified.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using System.IO;

namespace NorriDex
{
    public partial class KWMParamsContainer
    {
        /// <summary>
        /// Every accessor here goes through the KW9M cast, so this must hold a KW9MParams; the
        /// constructor and Init create one, and Load replaces it with the deserialized object, or a
        /// new one if that leaves it null.
        /// </summary>
        public KWMParams KWM;
        /// <summary>
        /// Register table read by RecvAllParams; it stays null unless a caller assigns it, and
        /// while null RecvAllParams returns false without touching the device.
        /// </summary>
        public WellKnownRegsCtrl WellKnown;
        /// <summary>
        /// Empty means no file is attached; only a successful Save or Load sets it, and the
        /// argument-less Save refuses to run while it is empty.
        /// </summary>
        public string filePath;
        /// <summary>
        /// Cleared by the constructor and Init and set to true only at the end of a fully
        /// successful RecvParams; nothing in this file clears it after a Save.
        /// </summary>
        public bool Modified;

        public KWMParamsContainer()
        {
            this.filePath = "";
            this.Modified = false;
            this.KWM = new KW9MParams();
            this.WellKnown = null;
        }
        /// <summary>
        /// The cast throws InvalidCastException if KWM holds any other KWMParams type.
        /// </summary>
        public KW9MParams KW9M
        {
            get
            {
                return (KW9MParams)this.KWM;
            }
        }
        public string FileName
        {
            get
            {
                // Path.GetFileName returns an empty string while no path is set.
                return Path.GetFileName(this.filePath);
            }
        }
        public void Init()
        {
            // Resets the file state and the parameters but leaves WellKnown as it was, unlike the
            // constructor, which sets it to null.
            this.Modified = false;
            this.filePath = "";
            this.KWM = new KW9MParams();
        }

        /// <summary>
        /// パラメータ設定のファイル保存
        /// </summary>
        public bool Save(string Path)
        {
            // Writes KWM as XML to the given path. Any exception is shown in an error message box
            // and yields false with filePath unchanged; the writer is closed in finally on both
            // paths.
            StreamWriter wsw = null;
            bool stat = false;

            try
            {
                // Passing false for append truncates an existing file rather than adding to it.
                wsw = new StreamWriter(Path, false);

                XmlSerializer serializer = this.KWM.getSerializer();
                serializer.Serialize(wsw, this.KWM);
                stat = true;
                // Recorded only after serialization finishes, so the argument-less Save always
                // targets the last path that worked.
                this.filePath = Path;
            }
            catch (Exception ex)
            {
                AppResource.ErrorMsgBox("STR_FAIL_SAVE_UNITPARAMS", ex.Message);
            }
            finally
            {
                if (wsw != null)
                {
                    wsw.Close();
                }
            }

            return stat;
        }
        public bool Save()
        {
            // No path yet: returns false quietly, without the message box that a failed write
            // shows.
            if (this.filePath == "")
            {
                return false;
            }
            else
            {
                return this.Save(this.filePath);
            }
        }

        /// <summary>
        /// パラメータ設定のファイル読み込み(編集前動作)
        /// </summary>
        public bool Load(string Path)
        {
            // A file that does not exist gives false with no message, and KWM keeps its current
            // content.
            FileInfo fi = new FileInfo(Path);
            FileStream stream = null;
            bool stat = false;

            try
            {
                if (fi.Exists)
                {
                    stream = fi.OpenRead();

                    // The serializer comes from the object about to be replaced, so the currently
                    // held type decides how the file is read.
                    XmlSerializer serializer = this.KWM.getSerializer();

                    {
                        // If Deserialize throws, this assignment never happens and the previous
                        // KWM stays in place.
                        this.KWM = (KWMParams)serializer.Deserialize(stream);

                        stat = true;
                        this.filePath = Path;
                    }
                }
            }
            catch (Exception ex)
            {
                AppResource.ErrorMsgBox("STR_FAIL_LOAD_UNITPARAMS", ex.Message);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
                // Runs in finally so KWM is never left null, whatever the outcome of the read.
                if (this.KWM == null)
                {
                    this.KWM = new KW9MParams();
                }
            }
            // Called whether or not the load succeeded, including when the file was missing.
            this.KW9M.ResizeManParam();
            return stat;
        }

        public KWMParamsContainer Duplicate()
        {
            // The copy starts from constructor defaults: empty path, Modified false and WellKnown
            // null.
            KWMParamsContainer ret = new KWMParamsContainer();

            // Only the parameter object is copied into the new container; the path, flag and
            // register table are not.
            this.KW9M.CopyTo(ret.KW9M);

            return ret;
        }
        public bool isEqual(KWMParamsContainer dest)
        {
            // Compares the fixed settings one by one and returns false at the first difference.
            // The manual parameters are not part of this comparison; isEqualManual covers them.
            if (dest.KW9M.UnitType != this.KW9M.UnitType)
            {
                return false;
            }

            if (dest.KW9M.ResponseTime != this.KW9M.ResponseTime)
            {
                return false;
            }

            if (dest.KW9M.PhaseWire != this.KW9M.PhaseWire)
            {
                return false;
            }

            if (dest.KW9M.CT_Type != this.KW9M.CT_Type)
            {
                return false;
            }

            if (dest.KW9M.PrimarySideCurrent != this.KW9M.PrimarySideCurrent)
            {
                return false;
            }
            if (dest.KW9M.VT_Ratio != this.KW9M.VT_Ratio)
            {
                return false;
            }
            if (dest.KW9M.TempCorrection != this.KW9M.TempCorrection)
            {
                return false;
            }
            if (dest.KW9M.AutoOff != this.KW9M.AutoOff)
            {
                return false;
            }
            if (dest.KW9M.ConvesionRatio_MinusP != this.KW9M.ConvesionRatio_MinusP)
            {
                return false;
            }
            if (dest.KW9M.ConvesionRatio_PlusP != this.KW9M.ConvesionRatio_PlusP)
            {
                return false;
            }

            if (dest.KW9M.AutoDisplayStart != this.KW9M.AutoDisplayStart)
            {
                return false;
            }

            if (dest.KW9M.DisplayCycle != this.KW9M.DisplayCycle)
            {
                return false;
            }

            if (dest.KW9M.Luminance != this.KW9M.Luminance)
            {
                return false;
            }

            int i;
            // Both ratio arrays are walked using this instance's lengths.
            for (i = 0; i < this.KW9M.ConvesionRatio_MinusT.Length; i++)
            {
                if (dest.KW9M.ConvesionRatio_MinusT[i] != this.KW9M.ConvesionRatio_MinusT[i])
                {
                    return false;
                }
            }

            for (i = 0; i < this.KW9M.ConvesionRatio_PlusT.Length; i++)
            {
                if (dest.KW9M.ConvesionRatio_PlusT[i] != this.KW9M.ConvesionRatio_PlusT[i])
                {
                    return false;
                }
            }

            // The demand and serial settings are checked last as two grouped conditions; true
            // comes back only if every field checked above and here matches.
            if (dest.KW9M.demnd_Type == this.KW9M.demnd_Type
                && dest.KW9M.demand_Interval1 == this.KW9M.demand_Interval1
                && dest.KW9M.demand_Interval2 == this.KW9M.demand_Interval2
                && dest.KW9M.demand_IntervalCur == this.KW9M.demand_IntervalCur
                && dest.KW9M.demand_30Method == this.KW9M.demand_30Method
                && dest.KW9M.demand_30Input == this.KW9M.demand_30Input
                && dest.KW9M.demand_30PlsUnit == this.KW9M.demand_30PlsUnit
                && dest.KW9M.demand_30PlsRate == this.KW9M.demand_30PlsRate
                && dest.KW9M.demand_30PlsFact == this.KW9M.demand_30PlsFact
                )
            {
                if (dest.KW9M.comSetting.BaudRate == this.KW9M.comSetting.BaudRate
                    && dest.KW9M.comSetting.Parity == this.KW9M.comSetting.Parity
                    && dest.KW9M.comSetting.StopBits == this.KW9M.comSetting.StopBits
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Works with internal manual parameter.
        /// </summary>
        public bool isEqualManual(KWMParamsContainer dest)
        {
            // Compares the first NumOfManItems entries pairwise, using each entry's own isEqual,
            // and stops at the first mismatch.
            for (int i = 0; i < KWMParams.NumOfManItems; i++)
            {
                if (!this.KW9M.ManParams[i].isEqual(dest.KW9M.ManParams[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Receives the current step and the total step count; every caller in this file ignores
        /// the returned bool.
        /// </summary>
        public delegate bool dgReportProgress(int now, int ttl);

        /// <summary>
        /// 本体からパラメータを収集する.
        /// </summary>
        public bool RecvParams(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            // Reports six steps: unit type, three register blocks, decoding, and done. Any failed
            // read marks the unit ERROR and returns false. Fields are assigned only after the
            // first three reads all succeed.
            if (dlProgress != null)
            {
                dlProgress(1, 6);
            }
            // Runs first; the KW_type test further down is made after this call.
            if (!this.KWM.RecvUnitType(unitId, modbus, Status))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }

            if (dlProgress != null)
            {
                dlProgress(2, 6);
            }

            {
                // Nine registers from 51; by the assignments below, indexes 0 to 8 become baud id,
                // parity, stop bits, response time, phase wire, CT type, primary current, VT ratio
                // and temperature correction.
                short[] values = new short[9];

                if (!modbus.RecvParams(unitId, 51 ,9, values))
                {
                    Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                    return false;
                }

                if (dlProgress != null)
                {
                    dlProgress(3, 6);
                }

                short value = 0;
                // The single register 70 becomes AutoOff.
                if (!modbus.RecvParamInt16(unitId, 70, ref value))
                {
                    Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                    return false;
                }

                if (dlProgress != null)
                {
                    dlProgress(4, 6);
                }

                // Fifteen registers from 83: indexes 0–3 and 6–9 are the per-item ratios, 4 and 10
                // the P ratios, and 12–14 the display settings; indexes 5 and 11 are read but not
                // used.
                short[] values2 = new short[15];

                if (!modbus.RecvParams(unitId, 83, 15, values2))
                {
                    Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                    return false;
                }

                if (dlProgress != null)
                {
                    dlProgress(5, 6);
                }

                // The id is stored and read back. If it does not come back unchanged, the raw
                // register value plus 0x10000 is stored as BaudRate instead; a raw 7 that fails
                // the round trip would become 65543.
                this.KW9M.comSetting.BaudRate_id_set(values[0]);
                if (this.KW9M.comSetting.BaudRate_id_get() != values[0])
                {
                    this.KW9M.comSetting.BaudRate = (ushort)values[0] + 0x10000;
                }

                // The device encodes 0 as Odd, 1 as None and 2 as Even; any other value is cast
                // straight to the enum.
                switch (values[1])
                {
                    case 0: this.KW9M.comSetting.Parity = ComSettings.ComParity.Odd; break;
                    case 1: this.KW9M.comSetting.Parity = ComSettings.ComParity.None; break;
                    case 2: this.KW9M.comSetting.Parity = ComSettings.ComParity.Even; break;
                    default: this.KW9M.comSetting.Parity = (ComSettings.ComParity)values[1]; break;
                }
                this.KW9M.comSetting.StopBits = values[2];

                // Casting the signed register to ushort wraps negatives, so -1 is stored as 65535.
                this.KW9M.ResponseTime = (ushort)values[3];
                this.KW9M.PhaseWire = (KW9MParams.PhaseWireSystem)values[4];
                this.KW9M.CT_Type = (ushort)values[5];
                this.KW9M.PrimarySideCurrent = (ushort)values[6];
                this.KW9M.VT_Ratio = (ushort)values[7];
                // Temperature correction is the only field in this block kept as a signed value.
                this.KW9M.TempCorrection = values[8];

                this.KW9M.AutoOff = (ushort)value;

                this.KW9M.ConvesionRatio_MinusP = (ushort)values2[4];
                this.KW9M.ConvesionRatio_PlusP = (ushort)values2[10];
                this.KW9M.AutoDisplayStart = (ushort)values2[12];
                this.KW9M.DisplayCycle = (ushort)values2[13];
                this.KW9M.Luminance = (ushort)values2[14];

                // Only the ADVANCED type reads the per-item ratios and the demand block; other
                // types keep whatever those fields held before.
                if (this.KWM.KW_type == KWMParams.KW_Types.KW9M_ADVANCED)
                {
                    this.KW9M.ConvesionRatio_MinusT[0] = (ushort)values2[0];
                    this.KW9M.ConvesionRatio_MinusT[1] = (ushort)values2[1];
                    this.KW9M.ConvesionRatio_MinusT[2] = (ushort)values2[2];
                    this.KW9M.ConvesionRatio_MinusT[3] = (ushort)values2[3];
                    this.KW9M.ConvesionRatio_PlusT[0] = (ushort)values2[6];
                    this.KW9M.ConvesionRatio_PlusT[1] = (ushort)values2[7];
                    this.KW9M.ConvesionRatio_PlusT[2] = (ushort)values2[8];
                    this.KW9M.ConvesionRatio_PlusT[3] = (ushort)values2[9];

                    // KW-9M
                    short[] valueKW9M = new short[10];
                    // Ten registers from 30108. The basic fields are already written at this
                    // point, so a failure here leaves them updated while Modified stays unchanged
                    // and the unit is marked ERROR.
                    if (!modbus.RecvParams(unitId, 30108, 10, valueKW9M))
                    {
                        Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                        return false;
                    }
                    //               30108         // 需要電力デマンド形式
                    //    30109, 30110                // デマンド計測機器前限時間＆現在時間
                    //    30111                        // 30分積分モード動作モード
                    //    30112                        // 30分積分モード入力切替
                    //    30113                        // 30分積分モード機器単位
                    //    30114, 30115                // 30分積分モードパルス間隔
                    //    30116                        // 30分積分モードパルス定数
                    
                    // 30108: 0=>電力量(kw) 1=>パルス間隔(msec) 2=>電力量(kWh) 3=>パルス間隔(msec
                    this.KW9M.demnd_Type = (KW9MParams.DemandType)valueKW9M[0];
                    // 30109: 15 / 30 / 60
                    this.KW9M.demand_Interval1 = (ushort)valueKW9M[1];
                    // 30110: 15 / 30 / 60
                    this.KW9M.demand_Interval2 = (ushort)valueKW9M[2];
                    // Index 3 feeds the current interval, so method, input, unit, pulse rate and
                    // factor come from indexes 4 to 9. The pulse rate joins index 7 as the low
                    // word and index 8 as the high word, so {0x0010, 0x0001} gives 65552.
                    this.KW9M.demand_IntervalCur = (ushort)valueKW9M[3];
                    // 30111: 0=>手動   1=>自動  2=>通信
                    this.KW9M.demand_30Method = (KW9MParams.Dem30Method)valueKW9M[4];
                    // 30112: 0=>input1   1=>input2
                    this.KW9M.demand_30Input = (KW9MParams.Dem30Input)valueKW9M[5];
                    // 30113: 0=>電力量(kW) 1=>流量(balーday) 2=>流量(Lーday)
                    //        3=>流量(balーh) 4=>流量(Lーh) 5=>ガス流量(m3h) 6=>ガス流量(m3d)
                    this.KW9M.demand_30PlsUnit = (KW9MParams.Dem30PlsUnit)valueKW9M[6];
                    // 30114,30115
                    this.KW9M.demand_30PlsRate = (uint)((ushort)valueKW9M[7] + (ushort)valueKW9M[8] * 65536);
                    // 30116 0=>0.001 0.1
                    this.KW9M.demand_30PlsFact = (KW9MParams.Dem30PlsFact)valueKW9M[9];
                }

                // Modified and CONNECT are set only once every read above has succeeded.
                this.Modified = true;
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.CONNECT;
                if (dlProgress != null)
                {
                    dlProgress(6, 6);
                }
            }

            return true;
        }

        /// <summary>
        /// 本体からパラメータを収集する. without UI progress callback.
        /// </summary>
        public bool RecvParams(byte unitId, MCComm modbus, AppStatus Status)
        {
            // Same read with no progress callback.
            return this.RecvParams(unitId, modbus, Status, null);
        }

        public bool RecvParams(byte unitId, NetworkSettings Network, AppStatus Status)
        {
            // Opens a connection built from the network settings for this one read and closes it
            // afterwards. If Open fails, false is returned and the unit status is not changed.
            MCComm modbus = MCComm.createComm(Network);
            if (!modbus.Open())
            {
                return false;
            }
            bool ret = this.RecvParams(unitId, modbus, Status);
            modbus.Close();

            return ret;
        }

        public bool SendParams(byte unitId, MCComm modbus, AppStatus Status)
        {
            // Forwards to the four-argument overload with no progress callback.
            return this.SendParams(unitId, modbus, Status, null);
        }
        public bool SendParams(byte unitId, NetworkSettings Network, AppStatus Status)
        {
            // Opens a connection for this one write and closes it afterwards; if Open fails, false
            // is returned before anything is sent.
            MCComm modbus = MCComm.createComm(Network);
            if (!modbus.Open())
            {
                return false;
            }
            bool ret = this.SendParams(unitId, modbus, Status);
            modbus.Close();

            return ret;
        }

        /// <summary>
        /// 本体からマニュアルパラメータを収集する.
        /// </summary>
        public bool RecvManParams(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            // Counts the valid entries first so the progress total is known: three valid entries
            // give ttl 4. Progress shows count+1 before every slot, so invalid slots repeat the
            // same step, and ends with 4/4.
            int count = 0;
            int i;

            //
            //  dlProgressのカウントのため、事前に読込対象のレジスタ数を測定する。
            //
            for (i = 0; i < this.KW9M.ManParams.GetLength(0); i++)
            {
                if (this.KW9M.ManParams[i].DT_valid)
                {
                    count++;
                }
            }
            int ttl = count + 1;

            count = 0;
            for (i = 0; i < this.KW9M.ManParams.GetLength(0); i++)
            {
                if (dlProgress != null)
                {
                    dlProgress(count + 1, ttl);
                }

                if (this.KW9M.ManParams[i].DT_valid)
                {
                    count++;
                    int addr = this.KW9M.ManParams[i].DT_Addr;

                    int len;
                    // 32-bit types and HEX8 span two registers; every other type spans one.
                    switch (this.KW9M.ManParams[i].DT_Type)
                    {
                        case KWManualParam.DataType.UINT32:
                        case KWManualParam.DataType.INT32:
                        case KWManualParam.DataType.HEX8:
                            len = 2;
                            break;
                        default:
                            len = 1;
                            break;
                    }
                    short[] values = new short[len];

                    if (modbus.RecvParams(unitId, addr, len, values))
                    {
                        switch (this.KW9M.ManParams[i].DT_Type)
                        {
                            // The low word is in values[0] and the high word in values[1]. INT32
                            // keeps the high word's sign, so {0, -1} gives -65536, while UINT32
                            // and HEX8 treat it as unsigned, so {1, 2} gives 131073.
                            case KWManualParam.DataType.INT16: this.KW9M.ManParams[i].DT_Value = values[0]; break;
                            case KWManualParam.DataType.UINT16: this.KW9M.ManParams[i].DT_Value = (ushort)values[0]; break;
                            case KWManualParam.DataType.INT32: this.KW9M.ManParams[i].DT_Value = ((long)values[1] * 0x10000 + (ushort)values[0]); break;
                            case KWManualParam.DataType.UINT32: this.KW9M.ManParams[i].DT_Value = ((uint)values[1] * 0x10000 + (ushort)values[0]); break;
                            case KWManualParam.DataType.HEX4: this.KW9M.ManParams[i].DT_Value = (ushort)values[0]; break;
                            case KWManualParam.DataType.HEX8: this.KW9M.ManParams[i].DT_Value = ((uint)values[1] * 0x10000 + (ushort)values[0]); break;
                        }
                    }
                    else
                    {
                        // The first failed read stops the pass; entries read before it keep their
                        // new values.
                        Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                        return false;
                    }
                }
            }
            Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.CONNECT;
            if (dlProgress != null)
            {
                dlProgress(ttl, ttl);
            }

            return true;
        }

        public bool SendManParams(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            // Writes every valid entry and, for a nonzero unitId, reads it back. The total counts
            // two steps per entry plus one, so two valid entries give ttl 5.
            int count = 0;
            int i;

            for (i = 0; i < this.KW9M.ManParams.GetLength(0); i++)
            {
                if (this.KW9M.ManParams[i].DT_valid)
                {
                    count++;
                }
            }
            int ttl = count * 2 + 1;

            // For a nonzero unit the status is ERROR from the start, so any early return leaves it
            // there; only the end of the loop resets it to CONNECT. For unitId 0 the status is
            // never touched.
            if (unitId != 0x00)
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
            }
            // Before each slot progress shows cur-1, and after a write it shows cur and then
            // advances cur by 2. With two valid entries it reports 1, 2, 3, 4 and then 5/5;
            // invalid slots report cur-1 without advancing.
            int cur = 2;
            for (i = 0; i < this.KW9M.ManParams.GetLength(0); i++)
            {
                if (dlProgress != null)
                {
                    dlProgress(cur - 1, ttl);
                }
                if (this.KW9M.ManParams[i].DT_valid)
                {
                    int addr = this.KW9M.ManParams[i].DT_Addr;
                    int len;

                    switch (this.KW9M.ManParams[i].DT_Type)
                    {
                        case KWManualParam.DataType.UINT32:
                        case KWManualParam.DataType.INT32:
                        case KWManualParam.DataType.HEX8:
                            len = 2;
                            break;
                        default:
                            len = 1;
                            break;
                    }
                    short[] values = new short[len];

                    // The low 16 bits go to values[0] and the high 16 bits to values[1], so 131073
                    // (0x20001) is sent as {1, 2}.
                    values[0] = (short)this.KW9M.ManParams[i].DT_Value;
                    if (len > 1)
                    {
                        values[1] = (short)((uint)this.KW9M.ManParams[i].DT_Value >> 16);
                    }

                    if (!modbus.SendParams(unitId, addr, len, values))
                    {
                        Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                        return false;
                    }

                    //
                    // Verify
                    //
                    if (dlProgress != null)
                    {
                        dlProgress(cur, ttl);
                    }
                    cur += 2;

                    // The read-back overwrites DT_Value with what the unit returns, so the stored
                    // value matches the device after the write. For unitId 0 no read-back happens.
                    if (unitId != 0x00)
                    {
                        if (modbus.RecvParams(unitId, addr, len, values))
                        {
                            switch (this.KW9M.ManParams[i].DT_Type)
                            {
                                case KWManualParam.DataType.INT16: this.KW9M.ManParams[i].DT_Value = values[0]; break;
                                case KWManualParam.DataType.UINT16: this.KW9M.ManParams[i].DT_Value = (ushort)values[0]; break;
                                case KWManualParam.DataType.INT32: this.KW9M.ManParams[i].DT_Value = ((long)values[1] * 0x10000 + (ushort)values[0]); break;
                                case KWManualParam.DataType.UINT32: this.KW9M.ManParams[i].DT_Value = ((uint)values[1] * 0x10000 + (ushort)values[0]); break;
                                case KWManualParam.DataType.HEX4: this.KW9M.ManParams[i].DT_Value = (ushort)values[0]; break;
                                case KWManualParam.DataType.HEX8: this.KW9M.ManParams[i].DT_Value = ((uint)values[1] * 0x10000 + (ushort)values[0]); break;
                            }
                        }
                        else
                        {
                            Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                            return false;
                        }
                    }
                }
            }

            if (dlProgress != null)
            {
                dlProgress(ttl, ttl);
            }

            if (unitId != 0x00)
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.CONNECT;
            }

            return true;
        }

        /// <summary>
        /// Uses WellKnown
        /// </summary>
        public bool RecvAllParams(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            // Needs WellKnown. Clears every manual slot, reads the unit type, then walks
            // WellKnown.Elements, filling the next free slot for each element that applies to this
            // unit type and passes its dependency check. Exceptions are shown in a message box and
            // give false.
            int i;
            int count;
            short[] values;

            try
            {
                if (this.WellKnown == null)
                {
                    return false;
                }

                // Slots are cleared before anything else, so even when the unit-type read fails,
                // every entry ends up invalid.
                for (i = 0; i < this.KW9M.ManParams.GetLength(0); i++)
                {
                    this.KW9M.ManParams[i].DT_valid = false;
                    this.KW9M.ManParams[i].DT_Addr = 0;
                    this.KW9M.ManParams[i].DT_Value = 0;
                }

                // Read before the loop because each element's isValidUnit test uses KW_type.
                if (!this.KWM.RecvUnitType(unitId, modbus, Status))
                {
                    return false;
                }


                // Total steps are the element count plus one, and each element reports count+2:
                // five elements give 2 to 6, then 6/6.
                int fullStep = this.WellKnown.Elements.GetLength(0) + 1;
                // count advances for every element but i only when a slot is filled; the loop ends
                // when elements or slots run out, whichever happens first.
                for (i = 0, count = 0; count < this.WellKnown.Elements.GetLength(0) && i < this.KW9M.ManParams.GetLength(0); count++)
                {
                    if (dlProgress != null)
                    {
                        dlProgress(count + 2, fullStep);
                    }

                    // Judgement sees the slots filled by earlier iterations, so the element order
                    // in WellKnown decides which dependencies can be met.
                    if (this.WellKnown.Elements[count].isValidUnit(this.KWM.KW_type)
                        && this.WellKnown.Elements[count].DependOn.Judgement(this.KW9M.ManParams))
                    {
                        this.KW9M.ManParams[i].DT_Addr = this.WellKnown.Elements[count].DT_Addr;
                        this.KW9M.ManParams[i].DT_Type = this.WellKnown.Elements[count].DT_Type;
                        int addr = this.KW9M.ManParams[i].DT_Addr;
                        int len;

                        switch (this.KW9M.ManParams[i].DT_Type)
                        {
                            case KWManualParam.DataType.UINT32:
                            case KWManualParam.DataType.INT32:
                            case KWManualParam.DataType.HEX8:
                                len = 2;
                                break;
                            default:
                                len = 1;
                                break;
                        }
                        values = new short[len];

                        // A read failure marks the unit ERROR; slots filled before it stay valid.
                        if (false == modbus.RecvParams(unitId, addr, len, values))
                        {
                            Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                            return false;
                        }
                        switch (this.KW9M.ManParams[i].DT_Type)
                        {
                            case KWManualParam.DataType.INT16: this.KW9M.ManParams[i].DT_Value = values[0]; break;
                            case KWManualParam.DataType.UINT16: this.KW9M.ManParams[i].DT_Value = (ushort)values[0]; break;
                            case KWManualParam.DataType.INT32: this.KW9M.ManParams[i].DT_Value = ((long)values[1] * 0x10000 + (ushort)values[0]); break;
                            case KWManualParam.DataType.UINT32: this.KW9M.ManParams[i].DT_Value = ((uint)values[1] * 0x10000 + (ushort)values[0]); break;
                            case KWManualParam.DataType.HEX4: this.KW9M.ManParams[i].DT_Value = (ushort)values[0]; break;
                            case KWManualParam.DataType.HEX8: this.KW9M.ManParams[i].DT_Value = ((uint)values[1] * 0x10000 + (ushort)values[0]); break;
                        }

                        // The slot is marked valid only after its value is stored.
                        this.KW9M.ManParams[i].DT_valid = true;
                        this.KW9M.ManParams[i].DT_name = this.WellKnown.Elements[count].Name.ToString();

                        i++;
                    }
                }
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.CONNECT;
                if (dlProgress != null)
                {
                    dlProgress(fullStep, fullStep);
                }
                return true;
            }
            catch (Exception excp)
            {
                // The message box shows the message, the stack trace and the full exception text,
                // then false is returned with the unit status not updated.
                System.Windows.Forms.MessageBox.Show(excp.Message + "\r\n" + excp.StackTrace + "\r\n" + excp.ToString());
            }

            return false;
        }
    }
}
