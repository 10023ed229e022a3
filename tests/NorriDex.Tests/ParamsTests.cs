/*
 * Checks KWMParamsContainer end to end: fixed parameters, broadcast writes, the clock, manual
 * register items, the full read driven by a register-definition file, save and load, and the
 * DependOn condition tree. The device tests open a KW9MDevice server and a Modbus TCP connection
 * through the CommTests helpers. They then compare typed properties with raw register words.
 * SetItem, Or and And build manual items and condition entries in the shapes that the code under
 * test reads.
 */
using System;
using System.IO;
using KW9MDevice;
using NorriDex;
using Xunit;

namespace NorriDex.Tests
{
    public class ParamsTests
    {
        const TcpSettings.ModbusProtocol TCP = TcpSettings.ModbusProtocol.MODBUS_TCP;

        [Fact]
        public void SendParams_WritesAndReadsBack()
        {
            using (DeviceServer dev = CommTests.StartDevice())
            using (MCComm comm = CommTests.Connect(dev, TCP))
            {
                KWMParamsContainer p = new KWMParamsContainer();
                AppStatus st = new AppStatus();
                p.KW9M.PhaseWire = KW9MParams.PhaseWireSystem.PWS_3P4W;
                p.KW9M.comSetting.BaudRate = 38400;
                p.KW9M.comSetting.Parity = ComSettings.ComParity.None;
                p.KW9M.TempCorrection = -35;
                p.KW9M.ConvesionRatio_PlusT[3] = 999;
                p.KW9M.demand_30PlsRate = 123456;

                // Each property lands in its own register word. 3P4W is 3 in register 55, and -35
                // is its 16-bit two's complement in 59. The 32-bit 123456 (0x1E240) is split low
                // word first into 30115 (0xE240) and 30116 (1).
                Assert.True(p.SendParams(1, comm, st, null));
                Assert.Equal(AppStatus.UNIT_STATUS.CONNECT, st.unitStatus[1]);
                Assert.Equal(5, dev.GetRegister(1, 51));
                Assert.Equal(1, dev.GetRegister(1, 52));
                Assert.Equal(3, dev.GetRegister(1, 55));
                Assert.Equal(unchecked((ushort)-35), dev.GetRegister(1, 59));
                Assert.Equal(999, dev.GetRegister(1, 92));
                Assert.Equal(123456 & 0xFFFF, dev.GetRegister(1, 30115));
                Assert.Equal(1, dev.GetRegister(1, 30116));
                // 読み返した値
                Assert.Equal(ComSettings.ComParity.None, p.KW9M.comSetting.Parity);
                Assert.Equal(123456u, p.KW9M.demand_30PlsRate);

                // 標準ユニットには拡張レジスタを書かない
                dev.SetRegister(2, 60, 0);
                // With register 60 cleared the unit counts as standard. Register 55 still changes
                // to 3, but register 92 keeps 240 instead of 999.
                Assert.True(p.SendParams(2, comm, st, null));
                Assert.Equal(3, dev.GetRegister(2, 55));
                Assert.Equal(240, dev.GetRegister(2, 92));
            }
        }

        [Fact]
        public void SendParams_BroadcastReachesEveryUnit()
        {
            using (DeviceServer dev = CommTests.StartDevice())
            using (MCComm comm = CommTests.Connect(dev, TCP))
            {
                KWMParamsContainer p = new KWMParamsContainer();
                AppStatus st = new AppStatus();
                // p starts from unit 1's values, so only the three fields changed below differ
                // from what the units hold.
                Assert.True(p.RecvParams(1, comm, st));
                p.KW9M.VT_Ratio = 6000;
                p.KW9M.ConvesionRatio_MinusT[0] = 7;
                p.KW9M.demand_30PlsFact = KW9MParams.Dem30PlsFact.FACT_2000;

                // 読み返しのない放送でも書込みごとに進捗を報告する
                int[] last = new int[2];
                Assert.True(p.SendParams(0, comm, st, (now, ttl) => { last[0] = now; last[1] = ttl; return true; }));
                // The final report has the step equal to the total, 8.
                Assert.Equal(new int[] { 8, 8 }, last);
                for (byte unit = 1; unit <= 3; unit++)
                {
                    KWMParamsContainer read = new KWMParamsContainer();
                    // Each unit is read back on its own, because a broadcast gets no reply. Every
                    // unit must then equal p.
                    Assert.True(read.RecvParams(unit, comm, st));
                    Assert.True(read.isEqual(p));
                }
            }
        }

        [Fact]
        public void Clock_WriteAndRead()
        {
            using (DeviceServer dev = CommTests.StartDevice())
            using (MCComm comm = CommTests.Connect(dev, TCP))
            {
                KWMParamsContainer p = new KWMParamsContainer();
                AppStatus st = new AppStatus();
                DateTime t = new DateTime(2024, 2, 29, 23, 59, 58);
                p.KW9M.dtClock = t;

                Assert.True(p.SendClock(1, comm, st, null));
                // The clock is stored two digits per byte, and the hex digits read as the decimal
                // fields. Register 72 holds minute and second, 73 day and hour, and 74 two-digit
                // year and month.
                Assert.Equal(0x5958, dev.GetRegister(1, 72));
                Assert.Equal(0x2923, dev.GetRegister(1, 73));
                Assert.Equal(0x2402, dev.GetRegister(1, 74));

                KWMParamsContainer read = new KWMParamsContainer();
                Assert.True(read.RecvClock(1, comm, st, null));
                Assert.Equal(t, read.KW9M.dtClock);
            }
        }

        [Fact]
        public void ManualItems_WriteAndRead()
        {
            using (DeviceServer dev = CommTests.StartDevice())
            using (MCComm comm = CommTests.Connect(dev, TCP))
            {
                KWMParamsContainer p = new KWMParamsContainer();
                AppStatus st = new AppStatus();
                SetItem(p.KW9M.ManParams[0], 1000, KWManualParam.DataType.INT32, -2);
                SetItem(p.KW9M.ManParams[1], 1002, KWManualParam.DataType.HEX4, 0xBEEF);
                p.KW9M.ManParams[2].DT_Addr = 1003;   // 無効の項目は書かない
                p.KW9M.ManParams[2].DT_Value = 5;

                Assert.True(p.SendManParams(1, comm, st, null));
                // INT32 spans two registers, low word first, so -2 gives 0xFFFE in 1000 and 0xFFFF
                // in 1001. HEX4 uses a single register.
                Assert.Equal(0xFFFE, dev.GetRegister(1, 1000));
                Assert.Equal(0xFFFF, dev.GetRegister(1, 1001));
                Assert.Equal(0xBEEF, dev.GetRegister(1, 1002));
                // Item 2 has an address and a value but DT_valid false, so register 1003 keeps 0.
                Assert.Equal(0, dev.GetRegister(1, 1003));

                KWMParamsContainer read = new KWMParamsContainer();
                // The reading container is given the same valid items with zero values, which
                // RecvManParams then fills from the unit.
                SetItem(read.KW9M.ManParams[0], 1000, KWManualParam.DataType.INT32, 0);
                SetItem(read.KW9M.ManParams[1], 1002, KWManualParam.DataType.HEX4, 0);
                Assert.True(read.RecvManParams(1, comm, st, null));
                Assert.Equal(-2, read.KW9M.ManParams[0].DT_Value);
                Assert.Equal(0xBEEF, read.KW9M.ManParams[1].DT_Value);
            }
        }

        static void SetItem(KWManualParam item, int addr, KWManualParam.DataType type, long value)
        {
            item.DT_valid = true;
            item.DT_Addr = addr;
            item.DT_Type = type;
            item.DT_Value = value;
        }

        // 30-minute input (30113 = 0x75A1) が PULSE(1) のときだけパルス定数 (30115 = 0x75A3) を読む
        const string RegDef = @"<?xml version=""1.0""?>
<WellKnownRegs>
  <Elements>
    <KWDTReg><Name><Default>Phase/wire system</Default></Name><RegAddr>0037</RegAddr><RegType>Unsigned16</RegType><validType>ALWAYS</validType></KWDTReg>
    <KWDTReg><Name><Default>30-minute input</Default></Name><RegAddr>75A1</RegAddr><RegType>Unsigned16</RegType><validType>ADVANCED</validType></KWDTReg>
    <KWDTReg><Name><Default>30-minute pulse rate</Default></Name><RegAddr>75A3</RegAddr><RegType>Unsigned32</RegType><validType>ADVANCED</validType>
      <DependOn><Conditions><AND><Conditions><OR><compare>EQ</compare><regValue>1</regValue><regAddr>75A1</regAddr></OR></Conditions></AND></Conditions></DependOn></KWDTReg>
    <KWDTReg><Name><Default>Hidden</Default></Name><RegAddr>0046</RegAddr><RegType>Unsigned16</RegType><validType>ALWAYS</validType>
      <DependOn><Conditions><AND><Conditions><OR><compare>NE</compare><regValue>1</regValue><regAddr>75A1</regAddr></OR></Conditions></AND></Conditions></DependOn></KWDTReg>
  </Elements>
</WellKnownRegs>";

        [Fact]
        public void RecvAllParams_AdvancedAndDependOn()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, RegDef);
            using (DeviceServer dev = CommTests.StartDevice())
            using (MCComm comm = CommTests.Connect(dev, TCP))
            {
                KWMParamsContainer p = new KWMParamsContainer();
                AppStatus st = new AppStatus();
                p.WellKnown = new WellKnownRegsCtrl();
                // The XML addresses are hex: 0037 is 55, 75A1 is 30113, 75A3 is 30115 and 0046 is
                // 70.
                Assert.True(p.WellKnown.Load(path));

                // Unit 1 is advanced and holds 1 at 30113, so the pulse rate (70000) is read. The
                // Hidden item's NE 1 condition fails, and its slot is left invalid.
                Assert.True(p.RecvAllParams(1, comm, st, null));
                KWManualParam[] m = p.KW9M.ManParams;
                Assert.Equal("Phase/wire system", m[0].DT_name);
                Assert.Equal(1, m[0].DT_Value);
                Assert.Equal(30113, m[1].DT_Addr);
                Assert.Equal(70000, m[2].DT_Value);
                Assert.False(m[3].DT_valid);

                dev.SetRegister(1, 60, 0);   // 標準ユニット: ADVANCED の項目は読まない
                Assert.True(p.RecvAllParams(1, comm, st, null));
                // The ALWAYS item still fills slot 0, while slot 1 no longer holds a valid item.
                Assert.Equal(55, m[0].DT_Addr);
                Assert.False(m[1].DT_valid);
            }
            File.Delete(path);
        }

        [Fact]
        public void SaveAndLoad_KeepsParams()
        {
            string path = Path.GetTempFileName();
            KWMParamsContainer p = new KWMParamsContainer();
            p.KW9M.Luminance = 5;
            p.KW9M.demand_30Input = KW9MParams.Dem30Input.PULSE;
            // A UINT32 value above the int range checks that full 32-bit values survive the file.
            SetItem(p.KW9M.ManParams[99], 1010, KWManualParam.DataType.UINT32, 4000000000);
            Assert.True(p.Save(path));

            KWMParamsContainer loaded = new KWMParamsContainer();
            Assert.True(loaded.Load(path));
            Assert.True(loaded.isEqual(p));
            Assert.True(loaded.isEqualManual(p));

            // A manual-item change is caught by isEqualManual, and a communication-setting change
            // is caught by isEqual.
            loaded.KW9M.ManParams[99].DT_Value = 1;
            Assert.False(loaded.isEqualManual(p));
            loaded.KW9M.comSetting.StopBits = 2;
            Assert.False(loaded.isEqual(p));
            File.Delete(path);
        }

        [Fact]
        public void DependOn_AndOfOrs()
        {
            KWManualParam[] regs = { new KWManualParam(), new KWManualParam(), new KWManualParam() };
            // regs[0] is 0x10 holding 1, and regs[2] is 0x12 holding 4000000000 as UINT32.
            SetItem(regs[0], 0x10, KWManualParam.DataType.UINT16, 1);
            SetItem(regs[2], 0x12, KWManualParam.DataType.UINT32, 4000000000);
            regs[1].DT_Addr = 0x11;   // 無効の項目は見ない
            regs[1].DT_Value = 5;

            Assert.True(Or(OR.Comparison.EQ, "0010", "1").Judgement(regs));
            Assert.False(Or(OR.Comparison.NE, "0010", "1").Judgement(regs));
            // Register 0x11 holds 5 but is invalid, so EQ 5 against it is false.
            Assert.False(Or(OR.Comparison.EQ, "0011", "5").Judgement(regs));
            Assert.True(Or(OR.Comparison.ALWAYS_TRUE, "0000", "0").Judgement(regs));
            Assert.True(Or(OR.Comparison.EQ, "0012", "4000000000").Judgement(regs));   // 32ビット符号なしの値

            AndConditions cond = new AndConditions();
            // An AndConditions with no entries judges true.
            Assert.True(cond.Judgement(regs));
            // An AND entry holds if any of its ORs holds, and the set needs every entry. NE 2 is
            // true, and in the second entry EQ 2 fails but ALWAYS_TRUE holds.
            cond.Conditions = new AND[] { And(Or(OR.Comparison.NE, "0010", "2")), And(Or(OR.Comparison.EQ, "0010", "2"), Or(OR.Comparison.ALWAYS_TRUE, "0000", "0")) };
            Assert.True(cond.Judgement(regs));
            // With ALWAYS_FALSE instead, the second entry has no true OR, so the whole set fails.
            cond.Conditions[1] = And(Or(OR.Comparison.EQ, "0010", "2"), Or(OR.Comparison.ALWAYS_FALSE, "0000", "0"));
            Assert.False(cond.Judgement(regs));
        }

        /// <summary>
        /// Builds one comparison of the register at hex address addr against a value given as text.
        /// </summary>
        static OR Or(OR.Comparison compare, string addr, string value)
        {
            OR c = new OR();
            c.compare = compare;
            c.regAddr = addr;
            c.regValue = value;
            return c;
        }

        /// <summary>
        /// Wraps the given ORs into a single AND entry.
        /// </summary>
        static AND And(params OR[] ors)
        {
            AND a = new AND();
            a.Conditions = ors;
            return a;
        }
    }
}
