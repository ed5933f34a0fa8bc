/*
 * Stores the display settings for one unit system: 17 numeric factors, 17 text labels and 17 .NET
 * numeric format strings, one of each per quantity. The int constructor picks a preset set of
 * values by system number. The other two constructors and GetObjectData support custom
 * ISerializable persistence. Each field is written and read under a string key equal to its own
 * name, so the two serialization methods must list the same 51 keys. Nothing in the class changes
 * a field after construction; callers read the public fields directly.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MasonryWall.MWall
{
    /// <summary>
    /// Holds one display unit system: for each quantity, a factor that multiplies an imperial
    /// value, a label to append after it and a .NET numeric format string.
    /// </summary>
    [Serializable()]
    public class Unitinfo : ISerializable
    {
        /// <summary>
        /// Factor names give the imperial source unit; unit system 1 sets every factor to 1, so
        /// imperial values pass through unchanged.
        /// </summary>
        public float AsF;
        public float Ft;
        public float FtK;
        public float FtLb;
        public float Inc;
        /// <summary>
        /// The factor is spelled Kipf, its format KipfFmt and its label KipFStr; the serialization
        /// keys copy each spelling exactly, so renaming any of them also changes a stored key.
        /// </summary>
        public float Kipf;
        public float KipM;
        public float Ksi;
        public float Ksi2;
        public float Lbf;
        public float LbM;
        public float PcfF;
        public float PcfM;
        public float PlfF;
        public float PsfF;
        public float PsfM;
        public float Psi;
        /// <summary>
        /// Every label begins with a space, so it can follow a formatted number directly. Some
        /// labels also end in spaces (" ksi.  ", " kPa  "), and any trimming changes the length of
        /// text built from them.
        /// </summary>
        public string AsFStr;
        public string FtStr;
        public string FtKStr;
        public string FtLbStr;
        public string IncStr;
        public string KipFStr;
        public string KipMStr;
        public string KsiStr;
        public string Ksi2Str;
        public string LbfStr;
        public string LbMStr;
        public string PcfFStr;
        public string PcfMStr;
        public string PlfFStr;
        public string PsfFStr;
        public string PsfMStr;
        public string PsiStr;
        /// <summary>
        /// These are custom numeric patterns: '#' is an optional digit, '0' a required digit, ','
        /// turns on group separators and '.' marks the decimals. For example, 1234.5 with
        /// "##,##0.0" gives "1,234.5" in a culture that groups with commas.
        /// </summary>
        public string AsFFmt;
        public string FtFmt;
        public string FtKFmt;
        public string FtLbFmt;
        public string IncFmt;
        public string KipfFmt;
        public string KipMFmt;
        public string KsiFmt;
        public string Ksi2Fmt;
        public string LbfFmt;
        public string LbMFmt;
        public string PcfFFmt;
        public string PcfMFmt;
        public string PlfFFmt;
        public string PsfFFmt;
        public string PsfMFmt;
        public string PsiFmt;

        /// <summary>
        /// 1 is imperial, 2 is SI and 3 is kilogram-force metric; any other number sets nothing,
        /// leaving every factor 0 and every label and format null.
        /// </summary>
        public Unitinfo(int unitNo)
        {
            // Each of the three branches sets all 51 fields, so a new field must be set in every
            // branch and also added to GetObjectData and the deserialization constructor.
            if (unitNo == 1)
            {
                // With every factor at 1, only the formats shape the output; for example, 3.5 with
                // IncFmt and IncStr reads "3.50 in.".
                this.AsF = 1f;
                this.AsFFmt = "#0.000";
                this.AsFStr = " in^2";
                this.Ft = 1f;
                this.FtFmt = "##0.00";
                this.FtK = 1f;
                this.FtKFmt = "##0.00";
                this.FtKStr = " ft-k";
                this.FtLb = 1f;
                this.FtLbFmt = "##,##0.0";
                this.FtLbStr = " ft-lb";
                this.FtStr = " ft.";
                this.Inc = 1f;
                this.IncFmt = "##0.00";
                this.IncStr = " in.";
                this.Kipf = 1f;
                this.KipfFmt = "##0.00";
                this.KipFStr = " kip";
                this.KipM = 1f;
                this.KipMFmt = "##0.00";
                this.KipMStr = " kip";
                this.Ksi = 1f;
                this.Ksi2 = 1f;
                // Ksi and Ksi2 share factor and label here, so they differ only in format: 29000
                // shows as "29,000" with no decimals, while KsiFmt keeps two.
                this.Ksi2Fmt = "###,##0";
                this.Ksi2Str = " ksi.  ";
                this.KsiFmt = "###0.00";
                this.KsiStr = " ksi.  ";
                this.Lbf = 1f;
                this.LbfFmt = "##,##0.0";
                this.LbfStr = " Lb";
                this.LbM = 1f;
                this.LbMFmt = "#,##0.0";
                this.LbMStr = " Lb";
                // PcfF and PcfM match in factor, format and label here. Only system 2 gives them
                // different units (kN/m³ against Kg/m³).
                this.PcfF = 1f;
                this.PcfFFmt = "##0.00";
                this.PcfFStr = " pcf. ";
                this.PcfM = 1f;
                this.PcfMFmt = "##0.00";
                this.PcfMStr = " pcf. ";
                this.PlfF = 1f;
                this.PlfFFmt = "###0.00";
                this.PlfFStr = " plf.";
                this.PsfF = 1f;
                this.PsfFFmt = "#,##0.0";
                this.PsfFStr = " psf. ";
                this.PsfM = 1f;
                this.PsfMFmt = "###0.00";
                this.PsfMStr = " psf. ";
                this.Psi = 1f;
                this.PsiFmt = "###0.00";
                this.PsiStr = " psi.  ";
            }
            else if (unitNo == 2)
            {
                // Differs from the square of Inc (25.4 × 25.4 = 645.16), so this factor is not an
                // in² to mm² conversion.
                this.AsF = 2116.77f;
                // The format drops decimals, so 1 in² becomes 1 × 2116.77 and shows as "2,117 mm²
                // ".
                this.AsFFmt = "##,##0";
                this.AsFStr = " mm² ";
                // 10 ft × 0.3048 = 3.048, which FtFmt rounds to "3.05".
                this.Ft = 0.3048f;
                this.FtFmt = "##0.00";
                // The same factor as FtLb, yet the label is kN-m where FtLb is N-m; the ft-kip
                // input is 1000 times larger, so the kN-m number and the N-m number come out in
                // step.
                this.FtK = 1.35583f;
                this.FtKFmt = "##0.00";
                this.FtKStr = " kN-m";
                this.FtLb = 1.35583f;
                this.FtLbFmt = "##,##0.0";
                this.FtLbStr = " N-m  ";
                this.FtStr = " m. ";
                // IncFmt is whole millimetres here, so 8 in. × 25.4 = 203.2 shows as "203".
                this.Inc = 25.4f;
                this.IncFmt = "##,##0";
                this.IncStr = " mm.";
                // 1 kip × 4.44822 = 4.45 kN with two decimals.
                this.Kipf = 4.44822f;
                this.KipfFmt = "##0.00";
                this.KipFStr = " kN.";
                // Mass-type fields (KipM, LbM) keep the lb to kg factor even in SI; only the force
                // fields move to newtons.
                this.KipM = 0.4535925f;
                this.KipMFmt = "##0.00";
                // 0.4535925 turns thousands of pounds into metric tons, so 2 kip gives 0.907 and
                // shows as "0.91 MT.".
                this.KipMStr = " MT.";
                this.Ksi = 6.895f;
                // Ksi is 6.895 (ksi to MPa) while Ksi2 and Psi are 1000 times smaller; for example
                // 1,500 × 0.006895 = 10.34 is shown as GPa.
                this.Ksi2 = 0.006895f;
                this.Ksi2Fmt = "###0.00";
                this.Ksi2Str = " GPa   ";
                this.KsiFmt = "###0.00";
                this.KsiStr = " MPa   ";
                // The format has no decimals, so 1,000 lb × 4.44822 = 4448.22 shows as "4,448 N.".
                this.Lbf = 4.44822f;
                this.LbfFmt = "####,##0";
                this.LbfStr = " N.";
                // 100 lb × 0.4535925 = 45.36, shown as "45 Kg" because the format keeps no
                // decimals.
                this.LbM = 0.4535925f;
                this.LbMFmt = "###,##0";
                this.LbMStr = " Kg";
                // The label is kN/m³, yet 16.01847 × 0.157087 ≈ 2.52 while 16.01847 × 9.81 / 1000
                // ≈ 0.157; this factor is not that product.
                this.PcfF = 0.157087f;
                this.PcfFFmt = "##0.00";
                this.PcfFStr = " kN/m³";
                // "##0.00" has no comma, so large values are not grouped: 120 pcf × 16.01847 =
                // 1922.22 shows as "1922.22".
                this.PcfM = 16.01847f;
                this.PcfMFmt = "##0.00";
                this.PcfMStr = " Kg/m³";
                // 100 plf × 14.5937 = 1459.37, shown as "1,459 N/m ".
                this.PlfF = 14.5937f;
                this.PlfFFmt = "###,##0";
                this.PlfFStr = " N/m ";
                // The psf-force value goes to kPa but the psf-mass value goes to kg/m², so the two
                // psf fields use different factors.
                this.PsfF = 0.0479f;
                this.PsfFFmt = "###0.00";
                this.PsfFStr = " kPa  ";
                // 20 psf × 4.88243 = 97.65, shown with two decimals.
                this.PsfM = 4.88243f;
                this.PsfMFmt = "###0.00";
                this.PsfMStr = " Kg/m²";
                // PsiFmt keeps three decimals here, unlike the other systems: 60 psi × 0.006895 =
                // 0.4137 shows as "0.414".
                this.Psi = 0.006895f;
                this.PsiFmt = "##0.000";
                this.PsiStr = " MPa   ";
            }
            else if (unitNo == 3)
            {
                // System 3 copies the area, length and inch factors, formats and labels of system
                // 2. It differs in force, moment, stress and load, which are all expressed through
                // kilograms.
                this.AsF = 2116.77f;
                this.AsFFmt = "##,##0";
                this.AsFStr = " mm² ";
                this.Ft = 0.3048f;
                this.FtFmt = "##0.00";
                // Moments in system 3 are in metric tons and kilograms: 1 ft-kip × 0.138255 gives
                // 0.138 MT-m, and 1 ft-lb gives 0.138 kg-m.
                this.FtK = 0.138255f;
                this.FtKFmt = "##0.00";
                this.FtKStr = " MT-m";
                this.FtLb = 0.138255f;
                // With this pattern a zero shows as ".0" and not "0.0", because the integer part
                // has no 0 placeholder.
                this.FtLbFmt = "##,###.0";
                this.FtLbStr = " Kg-m ";
                this.FtStr = " m. ";
                this.Inc = 25.4f;
                this.IncFmt = "##,##0";
                this.IncStr = " mm.";
                // Kipf and KipM are identical here, so a force in kips and a mass in kips show the
                // same metric-ton value: 10 × 0.4535925 gives "4.54 MT.".
                this.Kipf = 0.4535925f;
                this.KipfFmt = "##0.00";
                this.KipFStr = " MT.";
                this.KipM = 0.4535925f;
                this.KipMFmt = "##0.00";
                this.KipMStr = " MT.";
                // 1 ksi = 70.31 kg/cm², and Psi is 0.070307, 1000 times smaller, so both
                // quantities share the kg/cm² label.
                this.Ksi = 70.30698f;
                // 0.7030698 is Ksi divided by 100, the step from cm² to mm²; 29000 × 0.7030698 =
                // 20389.02 shows as "20,389" under Ksi2Fmt.
                this.Ksi2 = 0.7030698f;
                this.Ksi2Fmt = "###,##0";
                this.Ksi2Str = " Kg/mm²";
                this.KsiFmt = "###0.00";
                this.KsiStr = " Kg/cm²";
                // Force in pounds is shown as kilograms at the same factor as LbM, but with one
                // decimal: 100 lb gives "45.4 Kg".
                this.Lbf = 0.4535925f;
                this.LbfFmt = "##,##0.0";
                this.LbfStr = " Kg";
                this.LbM = 0.4535925f;
                this.LbMFmt = "###,##0";
                this.LbMStr = " Kg";
                // PcfF equals PcfM here, so the force and mass densities print the same number and
                // label.
                this.PcfF = 16.01847f;
                this.PcfFFmt = "##0.00";
                this.PcfFStr = " Kg/m³";
                this.PcfM = 16.01847f;
                this.PcfMFmt = "##0.00";
                this.PcfMStr = " Kg/m³";
                // 1.488164 follows from 0.4535925 / 0.3048. For example, 100 plf gives 148.82,
                // shown as "148.82 Kg/m".
                this.PlfF = 1.488164f;
                this.PlfFFmt = "###0.00";
                this.PlfFStr = " Kg/m";
                // PsfF and PsfM share factor and label here but differ in format: one decimal with
                // grouping against two decimals without.
                this.PsfF = 4.88243f;
                this.PsfFFmt = "#,##0.0";
                this.PsfFStr = " Kg/m²";
                this.PsfM = 4.88243f;
                this.PsfMFmt = "###0.00";
                this.PsfMStr = " Kg/m²";
                // 100 psi × 0.070307 = 7.03, shown as "7.03 Kg/cm²".
                this.Psi = 0.070307f;
                this.PsiFmt = "###0.00";
                this.PsiStr = " Kg/cm²";
            }
        }

        /// <summary>
        /// Deserialization constructor. Each key must match a name written in GetObjectData; a
        /// missing key makes GetValue throw a SerializationException.
        /// </summary>
        public Unitinfo(SerializationInfo info, StreamingContext ctxt)
        {
            // Values are looked up by key, so the order of these reads need not match the order
            // GetObjectData writes them.
            this.AsF = (float)info.GetValue("AsF", typeof(float));
            this.Ft = (float)info.GetValue("Ft", typeof(float));
            this.FtK = (float)info.GetValue("FtK", typeof(float));
            this.FtLb = (float)info.GetValue("FtLb", typeof(float));
            this.Inc = (float)info.GetValue("Inc", typeof(float));
            this.Kipf = (float)info.GetValue("Kipf", typeof(float));
            this.KipM = (float)info.GetValue("KipM", typeof(float));
            this.Ksi = (float)info.GetValue("Ksi", typeof(float));
            this.Ksi2 = (float)info.GetValue("Ksi2", typeof(float));
            this.Lbf = (float)info.GetValue("Lbf", typeof(float));
            this.LbM = (float)info.GetValue("LbM", typeof(float));
            this.PcfF = (float)info.GetValue("PcfF", typeof(float));
            this.PcfM = (float)info.GetValue("PcfM", typeof(float));
            this.PlfF = (float)info.GetValue("PlfF", typeof(float));
            this.PsfF = (float)info.GetValue("PsfF", typeof(float));
            this.PsfM = (float)info.GetValue("PsfM", typeof(float));
            this.Psi = (float)info.GetValue("Psi", typeof(float));
            // The labels and formats are read back as written, so an instance built with an
            // unknown system number comes back with the same null strings.
            this.AsFStr = (string)info.GetValue("AsFStr", typeof(string));
            this.FtStr = (string)info.GetValue("FtStr", typeof(string));
            this.FtKStr = (string)info.GetValue("FtKStr", typeof(string));
            this.FtLbStr = (string)info.GetValue("FtLbStr", typeof(string));
            this.IncStr = (string)info.GetValue("IncStr", typeof(string));
            // The key keeps the capital F of the field name KipFStr, unlike the factor key "Kipf".
            this.KipFStr = (string)info.GetValue("KipFStr", typeof(string));
            this.KipMStr = (string)info.GetValue("KipMStr", typeof(string));
            this.KsiStr = (string)info.GetValue("KsiStr", typeof(string));
            this.Ksi2Str = (string)info.GetValue("Ksi2Str", typeof(string));
            this.LbfStr = (string)info.GetValue("LbfStr", typeof(string));
            this.LbMStr = (string)info.GetValue("LbMStr", typeof(string));
            this.PcfFStr = (string)info.GetValue("PcfFStr", typeof(string));
            this.PcfMStr = (string)info.GetValue("PcfMStr", typeof(string));
            this.PlfFStr = (string)info.GetValue("PlfFStr", typeof(string));
            this.PsfFStr = (string)info.GetValue("PsfFStr", typeof(string));
            this.PsfMStr = (string)info.GetValue("PsfMStr", typeof(string));
            this.PsiStr = (string)info.GetValue("PsiStr", typeof(string));
            this.AsFFmt = (string)info.GetValue("AsFFmt", typeof(string));
            this.FtFmt = (string)info.GetValue("FtFmt", typeof(string));
            this.FtKFmt = (string)info.GetValue("FtKFmt", typeof(string));
            this.FtLbFmt = (string)info.GetValue("FtLbFmt", typeof(string));
            this.IncFmt = (string)info.GetValue("IncFmt", typeof(string));
            // The key "KipfFmt" uses a lowercase f and must match the key written in GetObjectData
            // exactly.
            this.KipfFmt = (string)info.GetValue("KipfFmt", typeof(string));
            this.KipMFmt = (string)info.GetValue("KipMFmt", typeof(string));
            this.KsiFmt = (string)info.GetValue("KsiFmt", typeof(string));
            this.Ksi2Fmt = (string)info.GetValue("Ksi2Fmt", typeof(string));
            this.LbfFmt = (string)info.GetValue("LbfFmt", typeof(string));
            this.LbMFmt = (string)info.GetValue("LbMFmt", typeof(string));
            this.PcfFFmt = (string)info.GetValue("PcfFFmt", typeof(string));
            this.PcfMFmt = (string)info.GetValue("PcfMFmt", typeof(string));
            this.PlfFFmt = (string)info.GetValue("PlfFFmt", typeof(string));
            this.PsfFFmt = (string)info.GetValue("PsfFFmt", typeof(string));
            this.PsfMFmt = (string)info.GetValue("PsfMFmt", typeof(string));
            this.PsiFmt = (string)info.GetValue("PsiFmt", typeof(string));
        }

        /// <summary>
        /// Writes every factor, label and format under its own field name; renaming a key here
        /// breaks files saved by builds that use the old name.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Keys are written grouped by quantity rather than in the read order; only the names
            // must agree with the deserialization constructor.
            info.AddValue("AsF", this.AsF);
            info.AddValue("AsFFmt", this.AsFFmt);
            info.AddValue("AsFStr", this.AsFStr);
            info.AddValue("Ft", this.Ft);
            info.AddValue("FtFmt", this.FtFmt);
            info.AddValue("FtK", this.FtK);
            info.AddValue("FtKFmt", this.FtKFmt);
            info.AddValue("FtKStr", this.FtKStr);
            info.AddValue("FtLb", this.FtLb);
            info.AddValue("FtLbFmt", this.FtLbFmt);
            info.AddValue("FtLbStr", this.FtLbStr);
            info.AddValue("FtStr", this.FtStr);
            info.AddValue("Inc", this.Inc);
            info.AddValue("IncFmt", this.IncFmt);
            info.AddValue("IncStr", this.IncStr);
            info.AddValue("Kipf", this.Kipf);
            info.AddValue("KipfFmt", this.KipfFmt);
            // Written as "KipFStr" with a capital F, to match the key the deserialization
            // constructor reads.
            info.AddValue("KipFStr", this.KipFStr);
            info.AddValue("KipM", this.KipM);
            info.AddValue("KipMFmt", this.KipMFmt);
            info.AddValue("KipMStr", this.KipMStr);
            info.AddValue("Ksi", this.Ksi);
            info.AddValue("Ksi2", this.Ksi2);
            info.AddValue("Ksi2Fmt", this.Ksi2Fmt);
            info.AddValue("Ksi2Str", this.Ksi2Str);
            info.AddValue("KsiFmt", this.KsiFmt);
            info.AddValue("KsiStr", this.KsiStr);
            info.AddValue("Lbf", this.Lbf);
            info.AddValue("LbfFmt", this.LbfFmt);
            info.AddValue("LbfStr", this.LbfStr);
            info.AddValue("LbM", this.LbM);
            info.AddValue("LbMFmt", this.LbMFmt);
            info.AddValue("LbMStr", this.LbMStr);
            info.AddValue("PcfF", this.PcfF);
            info.AddValue("PcfFFmt", this.PcfFFmt);
            info.AddValue("PcfFStr", this.PcfFStr);
            info.AddValue("PcfM", this.PcfM);
            info.AddValue("PcfMFmt", this.PcfMFmt);
            info.AddValue("PcfMStr", this.PcfMStr);
            info.AddValue("PlfF", this.PlfF);
            info.AddValue("PlfFFmt", this.PlfFFmt);
            info.AddValue("PlfFStr", this.PlfFStr);
            info.AddValue("PsfF", this.PsfF);
            info.AddValue("PsfFFmt", this.PsfFFmt);
            info.AddValue("PsfFStr", this.PsfFStr);
            info.AddValue("PsfM", this.PsfM);
            info.AddValue("PsfMFmt", this.PsfMFmt);
            info.AddValue("PsfMStr", this.PsfMStr);
            info.AddValue("Psi", this.Psi);
            info.AddValue("PsiFmt", this.PsiFmt);
            // The last of the 51 keys; any new field needs a matching AddValue here and a GetValue
            // in the deserialization constructor.
            info.AddValue("PsiStr", this.PsiStr);
        }

        /// <summary>
        /// Leaves every field at its default: factors 0, labels and formats null.
        /// </summary>
        public Unitinfo()
        {
        }
    }
}
