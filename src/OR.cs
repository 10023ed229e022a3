/*
 * Defines a single register test: a fixed true or false result, or an equality or inequality check
 * of one register's value. DT_Addr and DT_Value are excluded from XML, so they are stored through
 * the regAddr (hex) and regValue (decimal) string properties.
 */
using System;
using System.Xml.Serialization;

namespace NorriDex {
	public class OR {
		public enum Comparison {
			ALWAYS_FALSE,
			ALWAYS_TRUE,
			EQ,
			NE,
		}
		public Comparison	compare;
		[XmlIgnore]
		public int	DT_Addr;
		[XmlIgnore]
		public long DT_Value;
		public OR() {
			this.compare = Comparison.EQ;
			this.DT_Addr = 0;
			this.DT_Value = 0;
		}
		public string regValue {
			get{return this.DT_Value.ToString("0");}
			set{
				this.DT_Value = long.Parse(value);
			}
		}
		public string regAddr {
			// Four-digit uppercase hex, so address 49 is written as "0031" and read back as 49.
			get{return this.DT_Addr.ToString("X4");}
			set{
				this.DT_Addr = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
			}
		}
		public bool Judgement(KWManualParam[] Regs) {
			// A null register array fails the test even for ALWAYS_TRUE.
			if(Regs==null) {
				return false;
			}

			switch(this.compare) {
			case Comparison.ALWAYS_FALSE:
				return false;
			case Comparison.ALWAYS_TRUE:
				return true;
			default:
				for(int i=0;i<Regs.Length;i++) {
					if(!Regs[i].DT_valid) {
						continue;
					}
					// Only the first valid register with a matching address is checked. A test
					// whose address matches no valid register is false.
					if(Regs[i].DT_Addr==this.DT_Addr) {
						if(Regs[i].DT_Value==this.DT_Value) {
							if(this.compare==Comparison.EQ) {
								return true;
							}
						} else {
							if(this.compare==Comparison.NE) {
								return true;
							}
						}
						return false;
					}
				}
				break;
			}
			return false;
		}
	}
}
