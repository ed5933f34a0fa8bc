using System;
using System.IO;

namespace MasonryWall.MWall
{
    /// <summary>
    /// Loads the start-up state of the design page: the unit system, then the unit tables, bars,
    /// field limits, formats and default values for it.
    /// </summary>
    public class mwStartupDefaults
    {
        #region Singleton Implementation
        private static mwStartupDefaults instance = null;
        private mwStartupDefaults() { }
        public static mwStartupDefaults Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new mwStartupDefaults();
                }
                return instance;
            }
        }
        #endregion

        #region LoadDefault
        /// <summary>
        /// The unit system comes from QuickWall.ini in the data folder, or is English when that
        /// file is not found. The loads follow in the order the Units dialog uses, so the limits
        /// are scaled once and the default values take the new formats.
        /// </summary>
        public void LoadDefault()
        {
            string iniPath = Singleton.Instance._defaultPath + @"\QuickWall.ini";
            if (File.Exists(iniPath))
            {
                GlobalData.UnitsType = Convert.ToInt32(GlobalData.GetIni(iniPath, "Units", "UnitsType"));
            }
            else
            {
                GlobalData.UnitsType = GlobalData.English;
            }

            GlobalData._MWallDocument.LoadDefaultMinMaxValues();
            GlobalData._MWallDocument.LoadUnitSystem();
            GlobalData._MWallDocument.LoadDecimalFormats();
            GlobalData._MWallDocument.LoadDefaultValues();
        }
        #endregion
    }
}
