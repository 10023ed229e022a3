/*
 * Holds a list of OR tests and returns true as soon as any one of them passes against the given
 * register values. It also returns true when the list is null. It returns false when the list is
 * empty or the register array is null.
 */
using System;
using System.Xml.Serialization;

namespace NorriDex {
	public class AND {
		public OR[] Conditions;
		public AND() {
			this.Conditions = null;
		}
		public bool Judgement(KWManualParam[] Regs) {
			OR[] cs = this.Conditions;
			if(cs==null) {
				return true;
			}
			for(int i=0;i<cs.Length;i++) {
				OR c = cs[i];
				if(Regs!=null) {
					switch(c.compare) {
					case OR.Comparison.ALWAYS_FALSE:
						break;
					case OR.Comparison.ALWAYS_TRUE:
						return true;
					default:
						// The first valid register at the test's address decides this test; after
						// it the loop breaks and the next OR is tried.
						for(int j=0;j<Regs.Length;j++) {
							if(!Regs[j].DT_valid) {continue;}
							if(Regs[j].DT_Addr==c.DT_Addr) {
								if(Regs[j].DT_Value==c.DT_Value) {
									if(c.compare==OR.Comparison.EQ) {
										return true;
									}
								} else {
									if(c.compare==OR.Comparison.NE) {
										return true;
									}
								}
								break;
							}
						}
						break;
					}
				}
			}
			return false;
		}
	}
}
