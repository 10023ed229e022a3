/*
 * Describes one monitored register: station, address, value type, weight, unit text and logging
 * flag, and how to turn the raw 16-bit words read for it into one integer. getRegsterLength and
 * asmRegsterValue use the same widths, one word for 16-bit and Hex4 types and two for 32-bit and
 * Hex8, with the low word first.
 */
using System;
using System.Xml.Serialization;

namespace NorriDex
{
    /// <summary>
    /// 測定値レコーダで測定する個別データシートの一覧表の一行分
    /// </summary>
    public class MonData
    {
        /// <summary>
        /// データシートのレコード名 
        /// </summary>
        public string Name;

        ///<summary>
        /// 機器固有のノード情報
        /// MCサーバの局番号とPCLinkの局番号
        /// </summary>
        public int StationNo;

        /// <summary>
        /// 記録の対象となるレジスタアドレス
        /// </summary>
        public int RegAddr;

        /// <summary>
        /// レジスタデータの型
        /// 内部では、WORD/DWORDのみ扱う
        /// </summary>
        public enum DataType
        {
            /// <summary> 表示するとき符号として扱うこと </summary>
            Signed16 = 0,

            Unsigned16 = 1,

            /// <summary> 表示するとき符号として扱うこと </summary>
            Signed32 = 2,

            Unsigned32 = 3,

            Hex4 = 4,

            Hex8 = 5
        }

        /// <summary>
        /// レジスタデータの型
        /// </summary>
        public DataType RegType;

        // MCサーバの現在値に対する補正値
        public double Weight;

        // シート上で表示する単位
        public string Unit;

        // シート上でログを記録するか (デフォルトは、false)
        public bool Logging;

        public MonData()
        {
            // Logging is not set here and keeps its default of false; Weight starts at 0.1.
            // StationNo 0 makes a new instance fail IsValid until a station is assigned.
            this.Name = "";

            this.RegAddr = 0;
            this.StationNo = 0;
            this.RegType = DataType.Signed16;

            this.Weight = 0.1;
            this.Unit = "";
        }

        public bool IsValid()
        {
            // Station numbers from 1 to 247 inclusive pass; 0 and anything from 248 up are
            // rejected.
            if ((1 <= StationNo) && (248 > StationNo))
            {
                switch (RegType)
                {
                    case DataType.Signed16:
                    case DataType.Unsigned16:
                    case DataType.Signed32:
                    case DataType.Unsigned32:
                    case DataType.Hex4:
                    case DataType.Hex8:
                        return true;
                    default:
                        // Reached only by a value cast to DataType that is not one of the six
                        // members, for example one read from a file.
                        return false;
                }
            }
            else
            {
                return false;
            }
        }

        public int getRegsterLength()
        {
            switch (this.RegType)
            {
                case DataType.Signed16:
                case DataType.Unsigned16:
                case DataType.Hex4:
                    return 1;
                case DataType.Signed32:
                case DataType.Unsigned32:
                case DataType.Hex8:
                    return 2;
            }
            // 0 is returned for a type outside the six members.
            return 0;
        }

        /// <summary>
        ///  MCServerからの16bit整数配列から整数を生成する
        /// </summary>
        public long asmRegsterValue(short[] regValues)
        {
            // Returns 0 when the array holds too few words or the type is unknown, which cannot be
            // told apart from a real zero.
            switch (this.RegType)
            {
                case DataType.Signed16:
                    if (regValues.GetLength(0) >= 1)
                    {
                        return (long)regValues[0];
                    }
                    break;
                case DataType.Unsigned16:
                case DataType.Hex4:
                    if (regValues.GetLength(0) >= 1)
                    {
                        return (ushort)regValues[0];
                    }
                    break;
                case DataType.Signed32:
                    if (regValues.GetLength(0) >= 2)
                    {
                        // The sum is computed in int, which wraps in the default unchecked
                        // context, so a high word of 0x8000 or more gives a negative result:
                        // {0x0000, 0xFFFF} gives -65536.
                        return ((int)(ushort)regValues[1]) * 0x10000 + (int)(ushort)regValues[0];
                    }
                    break;
                case DataType.Unsigned32:
                case DataType.Hex8:
                    if (regValues.GetLength(0) >= 2)
                    {
                        // Casting the wrapped int to uint restores the unsigned value: {0xFFFF,
                        // 0xFFFF} gives an int of -1, which becomes 4294967295.
                        return (uint)(((int)(ushort)regValues[1]) * 0x10000 + (int)(ushort)regValues[0]);
                    }
                    break;
            }
            return 0;
        }
    }
}
