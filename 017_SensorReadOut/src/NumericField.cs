/*
 * Provides a NumericUpDown that validates typed text only after a user edit and shows its value as
 * a zero-padded four-digit integer. It also holds two combo box item types: a sensitivity in dB,
 * and a sensor whose serial number is packed as a three-digit prefix, two year digits and a
 * four-digit increment. SetSerialInfo(uint) splits a serial into those fields, and BuildSerial
 * joins them again.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SensorReadout
{
    public class NumericField : NumericUpDown
    {
        protected override void ValidateEditText()
        {
            // perform validation only if requested by user
            if (this.UserEdit)
                base.ValidateEditText();
        }

        protected override void UpdateEditText()
        {
            // Convert.ToInt32 rounds half to even, so 12.5 shows as "0012" and 7 as "0007"; values
            // with more than four digits show in full.
            this.Text = Convert.ToInt32(this.Value).ToString("0000");
        }
    }

    public class SensivityComboboxItem
    {
        public string FName { set; get; }
        public int FAmp { set; get; }

        public SensivityComboboxItem(int  amp)
        {
            FAmp = amp;
            FName = amp.ToString() + " dB";
        }
    }
    public class SensorComboboxItem
    {
        public string FValue { set; get; }
        public string FID { set; get; }
        public int FSerialPrefix { set; get; }
        public DateTime FSerialDate;
        public int FSerialLastInc;
        public int FReference;
        public int FAmp;
        public int FTypeMeasure;

        public SensorComboboxItem(string key, string id, int serial_prefix, int last_inc, int amp, int reference, int type_measure)
        {
            FValue = key;
            FID = id;
            FSerialPrefix = serial_prefix;
            FReference = reference;
            FAmp = amp;
            FTypeMeasure = type_measure;
            FSerialDate = DateTime.Now;
            FSerialLastInc = last_inc;
        }

        public SensorComboboxItem(string key, string id, int serial_prefix, int last_inc)
        {
            FValue = key;
            FID = id;
            FSerialPrefix = serial_prefix;
            FReference = 0;
            FAmp = 0;
            FTypeMeasure = 0;
            FSerialDate = DateTime.Now;
            FSerialLastInc = last_inc;
        }

        public override string ToString()
        {
            // Padding to 22 characters keeps the names in the list aligned.
            return FValue.PadRight(22);
        }

        public int GetId()
        {
            // FID is read as hexadecimal, so "1A" gives 26.
            return Convert.ToInt16(FID, 16);
        }

        public void SetSerialInfo(DateTime d, int s)
        {
            FSerialDate = d;
            FSerialLastInc = s;
        }

        public void SetSerialInfo(uint s)
        {
            // PadLeft makes sn at least 9 digits; 5071234 becomes "005071234", giving prefix 5,
            // year digits "07" and increment 1234.
            string sn = s.ToString().PadLeft(9, '0');
            FSerialPrefix = Convert.ToUInt16(sn.Substring(0, 3));
            //year (date)
            FSerialDate = DateTime.ParseExact(sn.Substring(3, 2), "yy", null);
            if (sn.Length > 7)
            {
                // A 9-digit sn takes four digits; a 10-digit uint also takes four, from positions
                // 5 to 8, so its last digit is dropped.
                int size = Math.Min(4, sn.Length - 5);
                FSerialLastInc = Convert.ToUInt16(sn.Substring(5, size));
            }
        }

        public uint BuildSerial()
        {
            // Reverses SetSerialInfo: prefix 5, year digits 07 and increment 1234 give "005" +
            // "07" + "1234", which is 5071234.
            return Convert.ToUInt32(FSerialPrefix.ToString().PadLeft(3, '0') + FSerialDate.ToString("yy") + FSerialLastInc.ToString().PadLeft(4, '0'));
        }

        public string AsString()
        {
            return string.Format("{0} -   {1} (Ref: {2} dB. {3} dB)",FID, FValue.PadRight(22), FReference, FAmp);
        }
    }
}
