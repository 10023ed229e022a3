/*
 * Base class for unit parameter sets, holding the model name and detected type, the manual item
 * count and the BCD helpers. Its virtual methods return null or UNKNOWN until a subclass overrides
 * them.
 */
namespace NorriDex
{
    public class KWMParams
    {
        public const int NumOfManItems = 100;
        public string UnitType;
        public KW_Types KW_type;

        public enum KW_Types
        {
            UNKNOWN = 0,
            KW9M_STANDARD = 1,
            KW9M_ADVANCED = 2
        }

        public KWMParams()
        {
            UnitType = "";
        }

        public static byte Bin2Bcd(byte binValue)
        {
            // The tens digit goes in the high nibble and the units digit in the low nibble, so 59
            // becomes 0x59; input is expected to be 0 to 99.
            byte bcdValue = (byte)((binValue / 10* 0x10) + (binValue % 10));
            return bcdValue;
        }

        public static byte Bcd2Bin(byte bcdValue)
        {
            byte binValue = (byte)(((bcdValue >> 4) * 10) + (bcdValue % 0x10));
            return binValue;
        }

        public virtual System.Xml.Serialization.XmlSerializer getSerializer()
        {
            return null;
        }

        public virtual bool RecvUnitType(byte unitId, MCComm modbus, AppStatus Status)
        {
            KW_type = KW_Types.UNKNOWN;

            return false;
        }
    }
}
