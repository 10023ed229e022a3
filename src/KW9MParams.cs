/*
 * Holds the full parameter set of one KW9M unit: measurement, display, demand and communication
 * settings, the manual items and a BCD-encoded clock. The constructor fills in defaults and sets
 * the clock to the current time. The public fields, except the XmlIgnore clock members, are what
 * the serializer from getSerializer writes and reads. RecvUnitType asks the unit over the MCComm
 * link whether it is a standard or advanced model. CopyTo deep-copies one instance into another,
 * and ResizeManParam pads the manual item array so that CopyTo's fixed-count loop can index it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NorriDex
{
    public class KW9MParams : KWMParams
    {
        // 基本情報
        // 測定設定
        public ushort ResponseTime;             // (0-0) レスポンスタイム(1-10)
        public PhaseWireSystem PhaseWire;       // (1-4) 相線式
        public ushort CT_Type;                  // (2-1) CT設定
        public ushort PrimarySideCurrent;       // (2-2) CT一次側 (1-900[A])
        public ushort VT_Ratio;                 // (2-3) PT比     (1-6000[倍])
        // UIパラ
        public short TempCorrection;            // (4-0) 温度補正 (-40-100[`C])
        public ushort AutoOff;                  // (2-4) 自動消灯 (0-10[min])
        public ushort ConvesionRatio_MinusP;    // (4-1) 変換倍率(-P[-])       (0-9[K])
        public ushort ConvesionRatio_PlusP;     // (4-2) 変換倍率(+P[-])       (0-9[K])
        public ushort AutoDisplayStart;         // (2-6) 自動表示開始 (0/1)
        public ushort DisplayCycle;             // (2-7) 表示サイクル (2-9)
        public ushort Luminance;                // (2-9) 輝度設定      (1-5)
        /// <summary>
        /// These arrays have four entries by default. CopyTo copies as many entries as the source
        /// holds, so the destination array must be at least that long.
        /// </summary>
        public ushort[] ConvesionRatio_MinusT;  // (5-0-0～5-7-2) 電力量グラフ-T変換倍率  (0-999[K])
        public ushort[] ConvesionRatio_PlusT;   // (5-8-0～5-15-2) 電力量グラフ-T変換倍率 (0-999[K])
        // デマンド
        public DemandType demnd_Type;           // (2-8-0) デマンド種別
        public ushort demand_Interval1;         // (7-0) 計測時間設定
        public ushort demand_Interval2;         // (7-1) 計測時間設定
        public ushort demand_IntervalCur;       // (7-2) 計測時間設定
        public Dem30Method demand_30Method;     // (7-3-0) 30分デマンド方式
        public Dem30Input demand_30Input;       // (7-3-1) 30分デマンド入力
        public Dem30PlsUnit demand_30PlsUnit;   // (7-3-2) 30分デマンド-パルス単位
        public uint demand_30PlsRate;           // (7-3-3) 30分デマンド-パルス定数
        public Dem30PlsFact demand_30PlsFact;   // (7-3-4) 30分デマンド-パルス係数
        public ComSettings comSetting;             // (2-5) 通信設定 (9,600[bps],偶数,1/2[bit])

        /// <summary>
        /// Each entry is one manual item. The constructor creates NumOfManItems blank items, and
        /// CopyTo assumes that both arrays hold at least that many.
        /// </summary>
        public KWManualParam[] ManParams;

        // 時刻
        [XmlIgnore]
        public byte clock_sec;
        [XmlIgnore]
        public byte clock_min;
        [XmlIgnore]
        public byte clock_hour;
        [XmlIgnore]
        public byte clock_day;
        [XmlIgnore]
        public byte clock_month;
        [XmlIgnore]
        public byte clock_year;

        // 初期値は画面(frmKWParams)の初期値に合わせる
        public KW9MParams()
        {
            // These defaults match the settings screen. Ratio and pulse values are scaled
            // integers, so 100 reads as 1.00.
            ResponseTime = 1;
            CT_Type = 5;
            PrimarySideCurrent = 5;
            VT_Ratio = 100;                 // 1.00
            AutoOff = 1;
            ConvesionRatio_MinusP = 1000;   // 10.00
            ConvesionRatio_PlusP = 1000;    // 10.00
            AutoDisplayStart = 10;
            DisplayCycle = 5;
            Luminance = 3;
            ConvesionRatio_MinusT = new ushort[] { 1000, 1000, 1000, 1000 };
            ConvesionRatio_PlusT = new ushort[] { 1000, 1000, 1000, 1000 };
            demand_Interval1 = 1;
            demand_Interval2 = 1;
            demand_IntervalCur = 1;
            demand_30PlsRate = 1000;        // 1.000
            comSetting = new ComSettings();
            comSetting.BaudRate = 1200;

            // Every slot gets a blank item rather than null, so indexes 0 to NumOfManItems-1 can
            // all be used.
            ManParams = new KWManualParam[NumOfManItems];
            for (int i = 0; i < NumOfManItems; i++)
            {
                ManParams[i] = new KWManualParam();
            }
            // This runs the dtClock setter, so the BCD fields start at the construction time. If
            // they stayed zero, the dtClock getter could not build a DateTime from month 0.
            dtClock = DateTime.Now;
        }

        // 相線式
        public enum PhaseWireSystem
        {
            /// <summary>
            /// In each of these enums, the MAX member sits one past the last real value and can
            /// serve as a count or an upper bound.
            /// </summary>
            PWS_1P2W = 0,
            PWS_1P3W = 1,
            PWS_3P3W = 2,
            PWS_3P4W = 3,
            PWS_MAX = 4
        }
        // デマンド
        public enum DemandType
        {
            PEAK = 0,
            SLIDE = 1,
            FIXED = 2,
            TM30MIN = 3,
            MAX = 4
        }
        public enum Dem30Method
        {
            ADDITION = 0,
            AVERAGE = 1,
            MAX = 2
        }
        public enum Dem30Input
        {
            CT = 0,
            PULSE = 1,
            MAX = 2
        }
        public enum Dem30PlsUnit
        {
            kWh = 0,
            PULSE = 1,
            MAX = 2
        }
        public enum Dem30PlsFact
        {
            FACT_50000 = 0,
            FACT_2000 = 1,
            MAX = 2
        }
        [XmlIgnore]
        public DateTime dtClock
        {
            get
            {
                // Each BCD byte is decoded and 2000 is added to the two-digit year. A month or day
                // of 0 makes the DateTime constructor throw ArgumentOutOfRangeException.
                return new DateTime(Bcd2Bin(clock_year) + 2000,
                    Bcd2Bin(clock_month), Bcd2Bin(clock_day), Bcd2Bin(clock_hour), Bcd2Bin(clock_min), Bcd2Bin(clock_sec));
            }
            set
            {
                byte data;

                // Only the last two digits of the year are kept. The getter's +2000 therefore
                // restores only years 2000 to 2099 and moves any other century into that range.
                data = (byte)(value.Year % 100);
                clock_year = Bin2Bcd(data);

                data = (byte)value.Month;
                clock_month = Bin2Bcd(data);

                data = (byte)value.Day;
                clock_day = Bin2Bcd(data);

                data = (byte)value.Hour;
                clock_hour = Bin2Bcd(data);

                data = (byte)value.Minute;
                clock_min = Bin2Bcd(data);

                data = (byte)value.Second;
                clock_sec = Bin2Bcd(data);
            }
        }
        [XmlIgnore]
        public DateTime dtTime
        {
            // This setter is set-only and overwrites just the hour, minute and second, leaving the
            // stored date as it is.
            set
            {
                byte data;

                data = (byte)value.Hour;
                clock_hour = Bin2Bcd(data);

                data = (byte)value.Minute;
                clock_min = Bin2Bcd(data);

                data = (byte)value.Second;
                clock_sec = Bin2Bcd(data);
            }
        }
        [XmlIgnore]
        public DateTime dtDate
        {
            // This setter overwrites just the year, month and day, leaving the stored time as it
            // is.
            set
            {
                byte data;
                data = (byte)(value.Year % 100);
                clock_year = Bin2Bcd(data);

                data = (byte)value.Month;
                clock_month = Bin2Bcd(data);

                data = (byte)value.Day;
                clock_day = Bin2Bcd(data);
            }
        }
        /// <summary>
        /// XmlIgnore members are left out of what this serializer writes and reads.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer getSerializer()
        {
            System.Xml.Serialization.XmlSerializer serializer = new
                System.Xml.Serialization.XmlSerializer(typeof(KW9MParams));

            return serializer;
        }
        public override bool RecvUnitType(byte unitId, MCComm modbus, AppStatus Status)
        {
            ushort Type = 0;

            // Parameter 60 is read as a 16-bit value. On failure, this unit's status entry becomes
            // ERROR and the type becomes UNKNOWN.
            if (!modbus.RecvParamUInt16(unitId, 60, ref Type))
            {
                Status.unitStatus[unitId] = NorriDex.AppStatus.UNIT_STATUS.ERROR;

                this.KW_type = KW_Types.UNKNOWN;

                return false;
            }
            else
            {
                // Only 0 means standard; any other value is treated as advanced.
                if (Type == 0)
                {
                    // Standard
                    this.KW_type = KW_Types.KW9M_STANDARD;
                }
                else
                {
                    // Advanced(1)
                    this.KW_type = KW_Types.KW9M_ADVANCED;
                }
            }
            return true;
        }
        public void CopyTo(KW9MParams dest)
        {
            // Values are written into dest's existing arrays, ComSettings and items rather than
            // replacing them, so these must already be allocated.
            dest.UnitType = this.UnitType;

            dest.ResponseTime = this.ResponseTime;             // (0-0) レスポンスタイム(1-10)
            dest.PhaseWire = this.PhaseWire;       // (1-4) 相線式
            dest.CT_Type = this.CT_Type;                  // (2-1) CT設定
            dest.PrimarySideCurrent = this.PrimarySideCurrent;       // (2-2) CT一次側 (1-900[A])
            dest.VT_Ratio = this.VT_Ratio;                 // (2-3) PT比     (1-6000[倍])
            // UIパラ
            dest.TempCorrection = this.TempCorrection;            // (4-0) 温度補正 (-40-100[`C])
            dest.AutoOff = this.AutoOff;                  // (2-4) 自動消灯 (0-10[min])
            dest.ConvesionRatio_MinusP = this.ConvesionRatio_MinusP;    // (4-1) 変換倍率(-P[-])       (0-9[K])
            dest.ConvesionRatio_PlusP = this.ConvesionRatio_PlusP;     // (4-2) 変換倍率(+P[-])       (0-9[K])
            dest.AutoDisplayStart = this.AutoDisplayStart;         // (2-6) 自動表示開始 (0/1)
            dest.DisplayCycle = this.DisplayCycle;             // (2-7) 表示サイクル (2-9)
            dest.Luminance = this.Luminance;                // (2-9) 輝度設定      (1-5)

            Int32 i;
            // The loop length comes from the source array, so a source longer than dest's array
            // throws IndexOutOfRangeException.
            for (i = 0; i < this.ConvesionRatio_MinusT.Length; i++)
			{
                dest.ConvesionRatio_MinusT[i] = this.ConvesionRatio_MinusT[i];  // (5-0-0～5-7-2) 電力量グラフ-T変換倍率  (0-999[K])
			}
            for (i = 0; i < this.ConvesionRatio_PlusT.Length; i++)
			{
                dest.ConvesionRatio_PlusT[i] = this.ConvesionRatio_PlusT[i];   // (5-8-0～5-15-2) 電力量グラフ-T変換倍率 (0-999[K])
			}
            // デマンド
            dest.demnd_Type = this.demnd_Type;           // (2-8-0) デマンド種別
            dest.demand_Interval1 = this.demand_Interval1;         // (7-0) 計測時間設定
            dest.demand_Interval2 = this.demand_Interval2;         // (7-1) 計測時間設定
            dest.demand_IntervalCur = this.demand_IntervalCur;       // (7-2) 計測時間設定
            dest.demand_30Method = this.demand_30Method;     // (7-3-0) 30分デマンド方式
            dest.demand_30Input = this.demand_30Input;       // (7-3-1) 30分デマンド入力
            dest.demand_30PlsUnit = this.demand_30PlsUnit;   // (7-3-2) 30分デマンド-パルス単位
            dest.demand_30PlsRate = this.demand_30PlsRate;           // (7-3-3) 30分デマンド-パルス定数
            dest.demand_30PlsFact = this.demand_30PlsFact;   // (7-3-4) 30分デマンド-パルス係数
            dest.comSetting.BaudRate = this.comSetting.BaudRate;
            dest.comSetting.Parity = this.comSetting.Parity;
            dest.comSetting.StopBits = this.comSetting.StopBits;

            // The copy passes through the getter and the setter, converting BCD to a DateTime and
            // back. It throws if the source clock holds an invalid date.
            dest.dtClock = this.dtClock;

            // The loop uses the fixed count rather than the array lengths, so both arrays need at
            // least NumOfManItems entries. Each item is copied into dest's own item, so the two
            // objects do not share items.
            for (i = 0; i < KWMParams.NumOfManItems; i++)
            {
                // 手動設定値
                this.ManParams[i].CopyTo(dest.ManParams[i]);
            }
        }

        public void ResizeManParam()
        {
            // A short array is grown to NumOfManItems, and only the new slots are filled. For
            // example, 60 existing entries are kept and indexes 60 to 99 get blank items. An array
            // that is longer or exactly that size is left unchanged.
            int s = ManParams.Length;
            if (s < NumOfManItems)
            {
                Array.Resize(ref ManParams, NumOfManItems);
                for (int i = s; i < NumOfManItems; i++)
                {
                    ManParams[i] = new KWManualParam();
                }
            }
        }
    }
}
