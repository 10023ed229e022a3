/*
 * Describes one manually defined item: an enabled flag, a name, the data type used for sending and
 * receiving, an address and a value. New items start with the blank sentinels. CopyTo and isEqual
 * work over all five fields. The index methods map DataType to and from positions 0 to 5, in
 * declaration order.
 */
namespace NorriDex
{
    public class KWManualParam
    {
        public bool DT_valid;           // 項目有効
        public string DT_name;          // 項目名
        public DataType DT_Type;        // 送受信データ種別
        public int DT_Addr;             // 入力データ[Addr]
        public long DT_Value;           // 入力データ
        /// <summary>
        /// These sentinels mark an item with no address or value entered, and the constructor
        /// starts every item with them.
        /// </summary>
        public const int DT_BlankAddr = -1;
        public const long DT_BlankValue = 9999999999999999;

        public KWManualParam()
        {
            DT_valid = false;               // 項目無効
            DT_name = "";                   // 0-7

            DT_Type = DataType.UINT16;      // 送受信データ種別
            DT_Addr = DT_BlankAddr;         // 入力データ[Addr]
            DT_Value = DT_BlankValue;       // 入力データ
        }

        public void CopyTo(KWManualParam dest)
        {
            dest.DT_valid = this.DT_valid;               // 項目有効
            dest.DT_name = this.DT_name;                   // 0-7
            dest.DT_Type = this.DT_Type;       // 送受信データ種別
            dest.DT_Addr = this.DT_Addr;         // 入力データ[Addr]
            dest.DT_Value = this.DT_Value;       // 入力データ
        }

        public bool isEqual(KWManualParam dest)
        {
            if (dest.DT_valid != this.DT_valid) return false;               // 項目有効
            // The != on strings compares by value, so equal names in separate instances still
            // match.
            if (dest.DT_name != this.DT_name) return false;                   // 0-7
            if (dest.DT_Type != this.DT_Type) return false;       // 送受信データ種別
            if (dest.DT_Addr != this.DT_Addr) return false;         // 入力データ[Addr]
            if (dest.DT_Value != this.DT_Value) return false;       // 入力データ

            return true;
        }

        public int getDtTypeIndex()
        {
            // Returns the position of DT_Type within the six DataType values. Any other value
            // falls back to 0, the same index as INT16.
            switch (DT_Type)
            {
                case DataType.INT16:
                    return 0;
                case DataType.UINT16:
                    return 1;
                case DataType.INT32:
                    return 2;
                case DataType.UINT32:
                    return 3;
                case DataType.HEX4:
                    return 4;
                case DataType.HEX8:
                    return 5;
            }
            return 0;
        }
        public void setDtTypeIndex(int index)
        {

            // This is the inverse of getDtTypeIndex. An index outside 0 to 5 leaves DT_Type as it
            // was.
            switch (index)
            {
                case 0:
                    DT_Type = DataType.INT16;
                    break;
                case 1:
                    DT_Type = DataType.UINT16;
                    break;
                case 2:
                    DT_Type = DataType.INT32;
                    break;
                case 3:
                    DT_Type = DataType.UINT32;
                    break;
                case 4:
                    DT_Type = DataType.HEX4;
                    break;
                case 5:
                    DT_Type = DataType.HEX8;
                    break;
                default:
                    break;
            }
        }

        public enum DataType
        {
            INT16,
            UINT16,
            INT32,
            UINT32,
            HEX4,
            HEX8
        }
    }
}
