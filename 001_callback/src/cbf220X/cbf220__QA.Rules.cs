using System;
using callback.CydaVik;
using cbf220X;

namespace cbf220__QA
{
    /// <summary>The v22 monitor core's filter rules: the count is property 3, the nine fields of a rule are properties 4 to 12.</summary>
    internal class MonitorFilterRules : IFileRuleListHelper
    {
        private readonly FilterMonitor core;

        public MonitorFilterRules(FilterMonitor core)
        {
            this.core = core;
        }

        public int GetCount() => core.GetIntProp3();
        public int GetInt(int index) => core.GetIntProp4(index);
        public void SetInt(int index, int value) => core.SetIntProp4(index, value);

        public long GetLong(int field, int index) => field switch
        {
            2 => core.GetLongProp5(index),
            4 => core.GetLongProp7(index),
            5 => core.GetLongProp8(index),
            7 => core.GetLongProp10(index),
            8 => core.GetLongProp11(index),
            9 => core.GetLongProp12(index),
            _ => throw new ArgumentOutOfRangeException(nameof(field))
        };

        public void SetLong(int field, int index, long value)
        {
            switch (field)
            {
                case 2: core.SetLongProp5(index, value); break;
                case 4: core.SetLongProp7(index, value); break;
                case 5: core.SetLongProp8(index, value); break;
                case 7: core.SetLongProp10(index, value); break;
                case 8: core.SetLongProp11(index, value); break;
                case 9: core.SetLongProp12(index, value); break;
                default: throw new ArgumentOutOfRangeException(nameof(field));
            }
        }

        public string GetString(int field, int index) => field switch
        {
            3 => core.GetStringProp6(index),
            6 => core.GetStringProp9(index),
            _ => throw new ArgumentOutOfRangeException(nameof(field))
        };

        public void SetString(int field, int index, string value)
        {
            switch (field)
            {
                case 3: core.SetStringProp6(index, value); break;
                case 6: core.SetStringProp9(index, value); break;
                default: throw new ArgumentOutOfRangeException(nameof(field));
            }
        }
    }

    /// <summary>The v22 monitor core's passthrough rules: the count is property 14, the nine fields of a rule are properties 15 to 23.</summary>
    internal class MonitorPassthroughRules : IFileRuleListHelper
    {
        private readonly FilterMonitor core;

        public MonitorPassthroughRules(FilterMonitor core)
        {
            this.core = core;
        }

        public int GetCount() => core.GetIntProp14();
        public int GetInt(int index) => core.GetIntProp15(index);
        public void SetInt(int index, int value) => core.SetIntProp15(index, value);

        public long GetLong(int field, int index) => field switch
        {
            2 => core.GetLongProp16(index),
            4 => core.GetLongProp18(index),
            5 => core.GetLongProp19(index),
            7 => core.GetLongProp21(index),
            8 => core.GetLongProp22(index),
            9 => core.GetLongProp23(index),
            _ => throw new ArgumentOutOfRangeException(nameof(field))
        };

        public void SetLong(int field, int index, long value)
        {
            switch (field)
            {
                case 2: core.SetLongProp16(index, value); break;
                case 4: core.SetLongProp18(index, value); break;
                case 5: core.SetLongProp19(index, value); break;
                case 7: core.SetLongProp21(index, value); break;
                case 8: core.SetLongProp22(index, value); break;
                case 9: core.SetLongProp23(index, value); break;
                default: throw new ArgumentOutOfRangeException(nameof(field));
            }
        }

        public string GetString(int field, int index) => field switch
        {
            3 => core.GetStringProp17(index),
            6 => core.GetStringProp20(index),
            _ => throw new ArgumentOutOfRangeException(nameof(field))
        };

        public void SetString(int field, int index, string value)
        {
            switch (field)
            {
                case 3: core.SetStringProp17(index, value); break;
                case 6: core.SetStringProp20(index, value); break;
                default: throw new ArgumentOutOfRangeException(nameof(field));
            }
        }
    }
}
