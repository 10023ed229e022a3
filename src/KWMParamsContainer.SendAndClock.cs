/*
 * Sends a unit's KW9M parameters and calendar clock over an MCComm link, and reads the clock back.
 * SendParams writes one register block at a time and reports each block through dlProgress. On the
 * first failed block it marks the unit ERROR in Status and stops. RecvClock unpacks three words at
 * REG_CALENDAR_TIMER into the clock fields, and SendClock packs them the same way. Unit 0 is a
 * broadcast, so it gets no type check and no read-back. Any other unit is verified by RecvParams
 * or RecvClock after the write.
 */
using System;

namespace NorriDex
{
    public partial class KWMParamsContainer
    {
        // 72: KWシリーズのカレンダータイマ(時計)レジスタ (分|秒, 日|時, 年|月 のBCD 3ワード)
        public const int REG_CALENDAR_TIMER = 72;

        /// <summary>
        /// 本体へパラメータを設定する (RecvParamsの逆). 放送(0)以外は読み返す.
        /// </summary>
        public bool SendParams(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            // A broadcast gets no reply, so the unit-type query is skipped for unit 0. Every other
            // unit must answer RecvUnitType before anything is written.
            if (unitId != 0 && !this.KWM.RecvUnitType(unitId, modbus, Status))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }

            KW9MParams kw9m = this.KW9M;
            short parity;
            // The device's parity codes differ from the enum order: Odd is 0, None is 1 and Even
            // is 2. Any other enum value is sent as its own number.
            switch (kw9m.comSetting.Parity)
            {
                case ComSettings.ComParity.Odd: parity = 0; break;
                case ComSettings.ComParity.None: parity = 1; break;
                case ComSettings.ComParity.Even: parity = 2; break;
                default: parity = (short)kw9m.comSetting.Parity; break;
            }

            // Any type other than KW9M_STANDARD also gets the T conversion ratios and the demand
            // block. That makes 8 steps instead of 5, and the total goes to dlProgress. The first
            // block is nine words from register 51: baud id, parity, stop bits, response time,
            // phase/wire, CT type, primary current, VT ratio and temperature correction.
            bool advanced = (kw9m.KW_type != KWMParams.KW_Types.KW9M_STANDARD);
            int ttl = advanced ? 8 : 5;

            // SendRecvは渡した配列を書き換えるので毎回新しい配列を渡す
            if (!modbus.SendParams(unitId, 51, 9, new short[] {
                    (short)kw9m.comSetting.BaudRate_id_get(), parity, (short)kw9m.comSetting.StopBits,
                    (short)kw9m.ResponseTime, (short)kw9m.PhaseWire, (short)kw9m.CT_Type,
                    (short)kw9m.PrimarySideCurrent, (short)kw9m.VT_Ratio, kw9m.TempCorrection }))
            {
                // Each failing block returns at once. Later blocks are not sent, and dlProgress
                // has been called only for the blocks already written.
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            if (dlProgress != null)
            {
                // The progress is the step number and the total, e.g. 1 of 5 for a standard unit
                // or 1 of 8 for an advanced one.
                dlProgress(1, ttl);
            }

            if (!modbus.SendParams(unitId, 70, 1, new short[] { (short)kw9m.AutoOff }))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            if (dlProgress != null)
            {
                dlProgress(2, ttl);
            }

            if (!modbus.SendParams(unitId, 87, 1, new short[] { (short)kw9m.ConvesionRatio_MinusP }))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            if (dlProgress != null)
            {
                dlProgress(3, ttl);
            }

            if (!modbus.SendParams(unitId, 93, 1, new short[] { (short)kw9m.ConvesionRatio_PlusP }))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            if (dlProgress != null)
            {
                dlProgress(4, ttl);
            }

            // Three consecutive registers starting at 95 take auto display start, display cycle
            // and luminance.
            if (!modbus.SendParams(unitId, 95, 3, new short[] { (short)kw9m.AutoDisplayStart, (short)kw9m.DisplayCycle, (short)kw9m.Luminance }))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            if (dlProgress != null)
            {
                dlProgress(5, ttl);
            }

            if (advanced)
            {
                // The four T ratios of each sign are copied into fresh arrays. The minus ratios
                // are written at 83–86 and the plus ratios at 89–92.
                short[] minusT = new short[4];
                short[] plusT = new short[4];
                for (int i = 0; i < 4; i++)
                {
                    minusT[i] = (short)kw9m.ConvesionRatio_MinusT[i];
                    plusT[i] = (short)kw9m.ConvesionRatio_PlusT[i];
                }

                if (!modbus.SendParams(unitId, 83, 4, minusT))
                {
                    Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                    return false;
                }
                if (dlProgress != null)
                {
                    dlProgress(6, ttl);
                }

                if (!modbus.SendParams(unitId, 89, 4, plusT))
                {
                    Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                    return false;
                }
                if (dlProgress != null)
                {
                    dlProgress(7, ttl);
                }

                // KW-9M
                if (!modbus.SendParams(unitId, 30108, 10, new short[] {
                        (short)kw9m.demnd_Type, (short)kw9m.demand_Interval1, (short)kw9m.demand_Interval2,
                        (short)kw9m.demand_IntervalCur, (short)kw9m.demand_30Method, (short)kw9m.demand_30Input,
                        (short)kw9m.demand_30PlsUnit, (short)kw9m.demand_30PlsRate, (short)(kw9m.demand_30PlsRate >> 16),
                        (short)kw9m.demand_30PlsFact }))
                {
                    // The block just sent holds ten words from 30108. The 32-bit pulse rate takes
                    // two of them, low word first. For example, 70000 is sent as 4464 and then 1.
                    Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                    return false;
                }
                if (dlProgress != null)
                {
                    dlProgress(8, ttl);
                }
            }

            // Unit 0 is a broadcast with nothing to read back, so success here means only that all
            // writes went out.
            if (unitId == 0)
            {
                return true;
            }
            // The result is decided by reading the parameters back with the same progress
            // callback.
            return this.RecvParams(unitId, modbus, Status, dlProgress);
        }

        /// <summary>
        /// 本体の時計を読み込む.
        /// </summary>
        public bool RecvClock(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            // Each of the three words holds two bytes: minute|second, day|hour and year|month.
            short[] values = new short[3];

            if (!modbus.RecvParams(unitId, REG_CALENDAR_TIMER, 3, values))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            // The low byte of each word is the first field and the high byte the second. For
            // example, 0x3045 gives clock_sec 0x45 and clock_min 0x30.
            this.KW9M.clock_sec = (byte)values[0];
            this.KW9M.clock_min = (byte)(values[0] >> 8);
            this.KW9M.clock_hour = (byte)values[1];
            this.KW9M.clock_day = (byte)(values[1] >> 8);
            this.KW9M.clock_month = (byte)values[2];
            this.KW9M.clock_year = (byte)(values[2] >> 8);

            // A successful read marks the unit CONNECT and reports the whole read as one step (1
            // of 1).
            Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.CONNECT;
            if (dlProgress != null)
            {
                dlProgress(1, 1);
            }
            return true;
        }

        /// <summary>
        /// 本体の時計を設定する. 放送(0)以外は読み返す.
        /// </summary>
        public bool SendClock(byte unitId, MCComm modbus, AppStatus Status, dgReportProgress dlProgress)
        {
            KW9MParams kw9m = this.KW9M;
            // This is the reverse of the unpacking in RecvClock: the high byte takes the minute,
            // day or year, and the low byte the second, hour or month.
            short[] values = new short[] {
                (short)(kw9m.clock_min << 8 | kw9m.clock_sec),
                (short)(kw9m.clock_day << 8 | kw9m.clock_hour),
                (short)(kw9m.clock_year << 8 | kw9m.clock_month) };

            if (!modbus.SendParams(unitId, REG_CALENDAR_TIMER, 3, values))
            {
                Status.unitStatus[unitId] = AppStatus.UNIT_STATUS.ERROR;
                return false;
            }
            // A broadcast is not read back. Other units are verified with RecvClock, which also
            // refreshes the clock fields and the unit status.
            if (unitId == 0)
            {
                return true;
            }
            return this.RecvClock(unitId, modbus, Status, dlProgress);
        }
    }
}
