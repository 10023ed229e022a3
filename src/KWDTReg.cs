/*
 * Describes one register as read from the definition file: hex address text, data type, weight,
 * localized name, unit and range. It also says which device kinds show the register, and holds a
 * dependency tree on other registers' values.
 */
using System;
using System.Xml.Serialization;

namespace NorriDex {
	/// <summary>
	/// レジスタアドレス、タイプ、名称（英日）。
	/// </summary>
	public class KWDTReg {
		public LocalizableString	Name;
		public string				RegAddr;
		public MonData.DataType		RegType;
		public string				Weight;
		public LocalizableString	Unit;
		public LocalizableString	Range;
		public enum ValidType {
			NONE,
			ALWAYS,
			ADVANCED,
		}
		public ValidType			validType;
		public AndConditions		DependOn;
		public KWDTReg() {
			this.Name = new LocalizableString();
			// Address is kept as hex text; "0030" becomes 48 through DT_Addr or getAddrInt.
			this.RegAddr = "0000";
			this.RegType = MonData.DataType.Signed16;
			this.Weight = "";
			this.Unit = new LocalizableString();
			this.Range = new LocalizableString();
			this.validType = ValidType.ALWAYS;
			// A fresh AndConditions has null Conditions, so its Judgement returns true and the
			// register has no dependency.
			this.DependOn = new AndConditions();
		}
		[XmlIgnore]
		public int DT_Addr {
			get {
				// Parses as hexadecimal, so empty or non-hex text throws FormatException on every
				// read.
				return int.Parse(this.RegAddr, System.Globalization.NumberStyles.HexNumber);
			}
		}
		[XmlIgnore]
		public KWManualParam.DataType DT_Type {
			get {
				// Maps the stored type to the matching KWManualParam type; any value not listed
				// falls back to INT16.
				switch(this.RegType) {
				case MonData.DataType.Signed16:return KWManualParam.DataType.INT16;
				case MonData.DataType.Unsigned16:return KWManualParam.DataType.UINT16;
				case MonData.DataType.Signed32:return KWManualParam.DataType.INT32;
				case MonData.DataType.Unsigned32:return KWManualParam.DataType.UINT32;
				case MonData.DataType.Hex4:return KWManualParam.DataType.HEX4;
				case MonData.DataType.Hex8:return KWManualParam.DataType.HEX8;
				default:
					return KWManualParam.DataType.INT16;
				}
			}
		}
		/// <summary>
		/// アドレス文字列を数値化する。
		/// </summary>
		public int getAddrInt() {
			return int.Parse(this.RegAddr, System.Globalization.NumberStyles.HexNumber);
		}
		/// <summary>
		/// KWタイプに合致している単位かどうかを示す。
		/// </summary>
		public bool isValidUnit(KWMParams.KW_Types kwType) {
			// NONE always hides the register, ALWAYS always shows it, and ADVANCED shows it only
			// for KW9M_ADVANCED.
			switch(this.validType) {
			case ValidType.NONE:
				return false;
			case ValidType.ALWAYS:
				return true;
			case ValidType.ADVANCED:
				if(kwType==KWMParams.KW_Types.KW9M_ADVANCED){
					return true;
				}
				break;
			}
			return false;
		}
	}
}
