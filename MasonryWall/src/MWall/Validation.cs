/*
 * Checks that numeric text falls inside the minimum and maximum range stored for the entry that
 * its tag number selects.
 */
namespace MasonryWall.MWall
{
    using System;

    public class Validation
    {
        public bool ISValidData(string txtValue, string txtTag)
        {
            double tmpValue = Convert.ToDouble(txtValue);
            int tmpCaseType = Convert.ToInt32(txtTag);
            double tmpMinValue = GlobalData._RunningTextProperty[tmpCaseType].Min;
            double tmpMaxValue = GlobalData._RunningTextProperty[tmpCaseType].Max;
            // Both bounds are inclusive, so with Min 0 and Max 10 a value of 10 passes.
            if (tmpValue >= tmpMinValue && tmpValue <= tmpMaxValue)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
