/*
 * Holds one communication state per station number from 0 to 255, each starting as UNKNOWN.
 */
namespace NorriDex
{
    /// <summary>
    /// 局番号ごとの通信状態
    /// </summary>
    public class AppStatus
    {
        public enum UNIT_STATUS
        {
            UNKNOWN,
            ERROR,
            CONNECT
        }

        public UNIT_STATUS[] unitStatus = new UNIT_STATUS[256];
    }
}
