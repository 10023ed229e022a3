/*
 * Loads the register definitions from an XML file next to the executable and looks registers up by
 * name. WellKnownRegsCtrl stays without data until Load runs. Load always leaves a non-null
 * WellKnownRegs, even after a missing or unreadable file. SaveSample writes an example file in the
 * same format so its layout can be seen.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;

namespace NorriDex {
	public class WellKnownRegs
	{
		public KWDTReg[]	Elements;
		public WellKnownRegs() {
			this.Elements = new KWDTReg[0];
		}
	}
	
	public class WellKnownRegsCtrl
	{
		/// <summary>
		/// Null until Load is called; Elements and srhRegByName dereference it, so Load must come
		/// first.
		/// </summary>
		public WellKnownRegs	WellKnown;
		public WellKnownRegsCtrl() {
			this.WellKnown = null;
		}
		public string Path {
			get {
				// Same file name that the parameterless Load reads.
				return Application.ExecutablePath+".regdef";
			}
		}
		public KWDTReg[] Elements {
			get {
				return this.WellKnown.Elements;
			}
		}
		public static void SaveSample(string Path) {
			WellKnownRegs wk = new WellKnownRegs();
			wk.Elements = new KWDTReg[10];
			KWDTReg dt;
			for(int i=0;i<wk.Elements.Length;i++) {
				wk.Elements[i] = new KWDTReg();
				dt = wk.Elements[i];
				// Addresses are index plus 48 in hex: element 0 gets "0030" and element 9 gets
				// "0039".
				int num = i+1;
				dt.Name.Default = "register sample Name"+num.ToString("00");
				dt.Name.Japanese = "サンプルレジスタ名"+num.ToString("00");
				num += 47;
				dt.RegAddr = num.ToString("X4");
				dt.Weight = "1.0";
				dt.Unit.Default = "$";
				dt.Unit.Japanese = "￥";
				dt.Range.Default = "from X to Y";
				dt.Range.Japanese = "XからYの範囲";
			}
			// Only the first six elements get an explicit type and ADVANCED visibility; elements 6
			// to 9 keep Signed16 and ALWAYS from the constructor.
			wk.Elements[0].RegType = MonData.DataType.Signed16;
			wk.Elements[1].RegType = MonData.DataType.Unsigned16;
			wk.Elements[2].RegType = MonData.DataType.Signed32;
			wk.Elements[3].RegType = MonData.DataType.Unsigned32;
			wk.Elements[4].RegType = MonData.DataType.Hex4;
			wk.Elements[5].RegType = MonData.DataType.Hex8;
			wk.Elements[0].validType = KWDTReg.ValidType.ADVANCED;
			wk.Elements[1].validType = KWDTReg.ValidType.ADVANCED;
			wk.Elements[2].validType = KWDTReg.ValidType.ADVANCED;
			wk.Elements[3].validType = KWDTReg.ValidType.ADVANCED;
			wk.Elements[4].validType = KWDTReg.ValidType.ADVANCED;
			wk.Elements[5].validType = KWDTReg.ValidType.ADVANCED;

			/* dependOn Sample 1 */
			wk.Elements[1].DependOn.Conditions = new AND[1];
			wk.Elements[1].DependOn.Conditions[0] = new AND();
			wk.Elements[1].DependOn.Conditions[0].Conditions = new OR[1];
			wk.Elements[1].DependOn.Conditions[0].Conditions[0] = new OR();
			// Element 1 passes only when the register at 0x31 holds 1.
			wk.Elements[1].DependOn.Conditions[0].Conditions[0].regAddr = "0031";
			wk.Elements[1].DependOn.Conditions[0].Conditions[0].regValue = "1";
			wk.Elements[1].DependOn.Conditions[0].Conditions[0].compare = OR.Comparison.EQ;
			/* dependOn Sample 2 */
			wk.Elements[8].DependOn.Conditions = new AND[3];
			wk.Elements[8].DependOn.Conditions[0] = new AND();
			wk.Elements[8].DependOn.Conditions[0].Conditions = new OR[1];
			wk.Elements[8].DependOn.Conditions[0].Conditions[0] = new OR();
			wk.Elements[8].DependOn.Conditions[0].Conditions[0].regAddr = "0031";
			wk.Elements[8].DependOn.Conditions[0].Conditions[0].regValue = "1";
			wk.Elements[8].DependOn.Conditions[0].Conditions[0].compare = OR.Comparison.EQ;

			wk.Elements[8].DependOn.Conditions[1] = new AND();
			wk.Elements[8].DependOn.Conditions[1].Conditions = new OR[2];
			wk.Elements[8].DependOn.Conditions[1].Conditions[0] = new OR();
			wk.Elements[8].DependOn.Conditions[1].Conditions[0].regAddr = "0032";
			wk.Elements[8].DependOn.Conditions[1].Conditions[0].regValue = "2";
			wk.Elements[8].DependOn.Conditions[1].Conditions[0].compare = OR.Comparison.NE;
			wk.Elements[8].DependOn.Conditions[1].Conditions[1] = new OR();
			wk.Elements[8].DependOn.Conditions[1].Conditions[1].regAddr = "0033";
			wk.Elements[8].DependOn.Conditions[1].Conditions[1].regValue = "3";
			wk.Elements[8].DependOn.Conditions[1].Conditions[1].compare = OR.Comparison.EQ;

			wk.Elements[8].DependOn.Conditions[2] = new AND();
			wk.Elements[8].DependOn.Conditions[2].Conditions = new OR[3];
			wk.Elements[8].DependOn.Conditions[2].Conditions[0] = new OR();
			wk.Elements[8].DependOn.Conditions[2].Conditions[0].regAddr = "0034";
			wk.Elements[8].DependOn.Conditions[2].Conditions[0].regValue = "4";
			wk.Elements[8].DependOn.Conditions[2].Conditions[0].compare = OR.Comparison.NE;
			wk.Elements[8].DependOn.Conditions[2].Conditions[1] = new OR();
			wk.Elements[8].DependOn.Conditions[2].Conditions[1].regAddr = "0035";
			wk.Elements[8].DependOn.Conditions[2].Conditions[1].regValue = "5";
			wk.Elements[8].DependOn.Conditions[2].Conditions[1].compare = OR.Comparison.EQ;
			wk.Elements[8].DependOn.Conditions[2].Conditions[2] = new OR();
			wk.Elements[8].DependOn.Conditions[2].Conditions[2].regAddr = "0036";
			wk.Elements[8].DependOn.Conditions[2].Conditions[2].regValue = "6";
			wk.Elements[8].DependOn.Conditions[2].Conditions[2].compare = OR.Comparison.NE;

			wk.Elements[9].DependOn.Conditions = new AND[1];
			wk.Elements[9].DependOn.Conditions[0] = new AND();
			wk.Elements[9].DependOn.Conditions[0].Conditions = new OR[1];
			wk.Elements[9].DependOn.Conditions[0].Conditions[0] = new OR();
			wk.Elements[9].DependOn.Conditions[0].Conditions[0].regAddr = "0000";
			wk.Elements[9].DependOn.Conditions[0].Conditions[0].regValue = "0";
			// The only test of element 9 is ALWAYS_FALSE, so its dependency always fails.
			wk.Elements[9].DependOn.Conditions[0].Conditions[0].compare = OR.Comparison.ALWAYS_FALSE;

			StreamWriter	sw = null;
			try {
				// Passing false overwrites any existing file instead of appending.
				sw = new StreamWriter(Path, false);
				XmlSerializer serializer = new XmlSerializer(typeof(WellKnownRegs));
				serializer.Serialize(sw, wk);
			} catch(Exception ex) {
				// Failures are reported in a message box and not rethrown, so callers get no error
				// signal.
				AppResource.ShowMsgBox("[Save App Messages Sample file Failed]：", ex.Message);
			} finally {
				if(sw!=null) {
					sw.Close();
				}
			}
		}
		public string GetAppConfigPath() {
			// Returns the directory of the executing assembly, not a file path.
			FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().Location);
			return fileInfo.DirectoryName;
		}
		public bool Load(String argPath) {
			FileStream	fs = null;

			bool		ret = false;
			FileInfo	fi = new FileInfo(argPath);

			try {
				// A missing file is not an error: no message is shown and the method returns
				// false.
				if(fi.Exists==true) {
					fs = fi.OpenRead();
					XmlSerializer	serializer = new XmlSerializer(typeof(WellKnownRegs));
					// If deserialization throws, WellKnown keeps its earlier value, since this
					// assignment never happens.
					this.WellKnown = (WellKnownRegs)serializer.Deserialize(fs);
					ret = true;
				}
			} catch(Exception e) {
				AppResource.ErrorMsgBox("STR_FAIL_LOAD_DEF_MONSETTING", e.Message);
			} finally {
				if(fs!=null)
				{
					fs.Close();
				}
				// Guarantees a usable, empty definition set when nothing was ever loaded.
				if(this.WellKnown==null) {
					this.WellKnown = new WellKnownRegs();
				}
			}
			return ret;
		}
		public bool Load() {
			String FileName = Application.ExecutablePath+".regdef";

			return this.Load(FileName);
		}
		public int srhRegByName(string strName) {
			// Linear search that returns the first index whose Name.ToString() equals strName
			// exactly, or -1 when none does.
			for(int i=0;i<this.WellKnown.Elements.Length;i++) {
				if(this.WellKnown.Elements[i].Name.ToString()==strName) {
					return i;
				}
			}
			return -1;
		}
	}
}
