/*
 * Evaluates a dependency tree as AND-of-ORs: every AND group must have at least one passing OR,
 * judged through OR.Judgement.
 */
using System.Xml.Serialization;

namespace NorriDex {
	public class AndConditions {
		public AND[] Conditions;
		public AndConditions() {
			this.Conditions = null;
		}
		public bool Judgement(KWManualParam[] Regs) {
			AND[] cs = this.Conditions;
			if(cs!=null) {
				for(int i=0;i<cs.Length;i++) {
					OR[] ors=cs[i].Conditions;
					// A null group is skipped. An empty OR array leaves hit false, so that group
					// fails the whole test.
					if(ors!=null) {
						bool hit = false;
						for(int j=0;j<ors.Length;j++) {
							if(ors[j].Judgement(Regs)==true) {
								hit = true;
								break;
							}
						}
						if(!hit) {
							return false;
						}
					}
				}
			}
			return true;
		}
	}
}
