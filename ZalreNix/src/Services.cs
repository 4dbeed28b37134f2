/*
 * Computes a pupil's age in whole years from a date string and returns it as text, or "0" when the
 * string does not parse as a date.
 */
using System;

namespace ZalreNix
{
    public static class Services
    {
        /// <summary>
        /// Рассчет возраста воспитанника
        /// </summary>
        /// <param name="txtDateBorn"></param>
        /// <returns>Возраст воспитанника ребенка</returns>
        public static string GetAge(string txtDateBorn)
        {
            DateTime dtBorn;
            if (DateTime.TryParse(txtDateBorn, out dtBorn))
            {
                int age = (DateTime.Now.Year - dtBorn.Year);
                // One year is taken off when this year's birthday is still ahead. For example,
                // born in September, checked in May of a year 14 later, gives 13.
                if (dtBorn > DateTime.Now.AddYears(-age)) age--;
                return age.ToString();
            }
            else return "0";
        }
    }
}
