using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using MasonryWall.MWall;
using Xunit;

namespace MWallTests
{
    public class UnitsFileTests
    {
        /// <summary>Reads the shipped Units.fil as LoadUnitSystem does: one record per pass until
        /// the count reaches the unit system, keeping the last one read.</summary>
        private static Unitinfo Load(int unitsType)
        {
            Unitinfo unit = new Unitinfo();
            using (Stream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Units.fil")))
            {
                BinaryFormatter bf = new BinaryFormatter();
                for (int i = 0; unitsType != i; i++)
                {
                    unit = (Unitinfo)bf.Deserialize(stream);
                }
            }
            return unit;
        }

        [Fact]
        public void UsPassesValuesThroughAndMetricSystemsConvert()
        {
            Unitinfo us = Load(1);
            Assert.Equal(1f, us.Inc);
            Assert.Equal(1f, us.Psi);
            Assert.Equal(" in.", us.IncStr);

            // 12 in. is 304.8 mm and 1500 psi is 10.34 MPa or 105.46 kg/cm².
            Unitinfo si = Load(2);
            Assert.Equal(304.8, 12 * si.Inc, 3);
            Assert.Equal(10.34, 1500 * si.Psi, 2);
            Assert.Equal(" mm.", si.IncStr);

            Unitinfo mks = Load(3);
            Assert.Equal(105.46, 1500 * mks.Psi, 2);
            Assert.Equal(" Kg/cm²", mks.PsiStr);
        }
    }
}
