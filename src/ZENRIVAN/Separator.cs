/*
 * Defines the delimiter strings used to write named values and vectors as text, with helpers that
 * wrap and unwrap them.
 */
using UnityEngine;

namespace ZENRIVAN
{
    public class Separator
    {
        public const string Array = ";";
        public const string Data = ",";
        public const string VariableName = "#";
        public const string Variable = "|";
        public const string Vector = "[Vec]";
        public const string Class = "[{0}]";

        public const string workbook_Data = "[d]";
        public const string workbook_Sheet = "[s]";
        public const string workbook = "[w]";

        public const string EmptyData = "[e][m][p][t][y]-[d][a][t][a]";

        /// <summary>
        /// "hp" and "10" become "hp#10".
        /// </summary>
        public static string Variable_Wrapper(string _fname, string _fdata)
        {
            string result = string.Format(@"{0}{1}{2}", _fname, VariableName, _fdata);
            return result;
        }
        /// <summary>
        /// Splits on every "#" and keeps the first two pieces, so "a#b#c" gives "a" and "b"; text
        /// with no "#" throws IndexOutOfRangeException.
        /// </summary>
        public static void Variable_unWrapper(string _origin, out string _fname, out string _fdata)
        {
            string[] tempResult = _origin.Split(new string[] { VariableName }, System.StringSplitOptions.None);
            _fname = tempResult[0];
            _fdata = tempResult[1];
        }

        /// <summary>
        /// Fields are split on "|", and the first whose name matches wins: "hp#10|mp#5" with "mp"
        /// gives "5". Returns null when no name matches.
        /// </summary>
        public static string Variable_unWrapper(string _origin, string _fname)
        {
            string[] divideByField = _origin.Split(new string[] { Variable }, System.StringSplitOptions.None);

            foreach (string one in divideByField)
            {
                string[] tempResult = one.Split(new string[] { VariableName }, System.StringSplitOptions.None);

                if (tempResult[0] == _fname)
                    return tempResult[1];
            }

            return null;
        }



        public static string vector3_Wrapper(Vector3 _vec3)
        {
            // {0} is the separator, so (1, 2, 3) becomes "1[Vec]2[Vec]3". Numbers use the current
            // culture, as does float.Parse in to_Vector3.
            string result = string.Format(@"{1}{0}{2}{0}{3}", Vector, _vec3.x, _vec3.y, _vec3.z);
            return result;
        }
        /// <summary>
        /// Null or empty input gives Vector3.zero; fewer than three parts throws.
        /// </summary>
        public static Vector3 to_Vector3(string _data)
        {
            if (string.IsNullOrEmpty(_data))
                return Vector3.zero;

            string[] strings = _data.Split(new string[] { Vector }, System.StringSplitOptions.None);
            return new Vector3(float.Parse(strings[0]), float.Parse(strings[1]), float.Parse(strings[2]));
        }
    }
}
