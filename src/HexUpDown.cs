/*
 * A NumericUpDown that redraws its text zero-padded to a set number of digits. The width comes
 * from the hex or the decimal setting, depending on Hexadecimal. An empty box is left empty
 * instead of being validated back to a number.
 */
using System.Windows.Forms;

namespace NorriDex
{
    /// <summary>
    /// ゼロ埋め表示付きの NumericUpDown
    /// </summary>
    public class HexUpDown : NumericUpDown
    {
        public int nDecZeroPadding = -1;    // 10進の桁数 (-1:パディングなし)
        public int nHexZeroPadding = -1;    // 16進の桁数 (-1:パディングなし)

        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            int nDigits = Hexadecimal ? nHexZeroPadding : nDecZeroPadding;
            if (nDigits >= 0 && Text != "")
            {
                // Marks the Text assignment below as programmatic rather than a user edit.
                ChangingText = true;
                // The long cast drops any fraction; e.g. Value 26 with hex width 4 shows 001A, and
                // with decimal width 3 shows 026.
                Text = ((long)Value).ToString((Hexadecimal ? "X" : "D") + nDigits);
            }
        }

        // 空欄は空欄のまま（Mono は Text 設定時に検証して値を表示し直す）
        protected override void ValidateEditText()
        {
            if (Text != "")
            {
                base.ValidateEditText();
            }
        }
    }
}
