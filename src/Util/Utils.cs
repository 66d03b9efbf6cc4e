/*
 * Gathers shared helpers. They shorten large numbers to three significant digits plus a unit
 * suffix, show seconds as minutes and seconds, and draw inclusive random integers from one shared
 * generator. They also instantiate Resources prefabs under a parent GameObject.
 */
using UnityEngine;

namespace BO.util
{
    public static class Utils
    {
        // 1000 이상 단위: K, M, B, T 다음은 aa, ab, ... zz
        private static readonly string[] UNIT = { "", "K", "M", "B", "T" };
        /// <summary>
        /// Four named units follow the empty one, then 26×26 two-letter units, so the largest
        /// index, 680, maps to "zz".
        /// </summary>
        private const int UNIT_MAX = 4 + 26 * 26;

        private static System.Random random = new System.Random();

        // 1000 미만은 그대로, 이상은 유효숫자 3자리 + 단위 (버림)
        public static string formatNumberBI(T_BigInteger _num)
        {
            string sNum = _num.ToString();
            string sSign = "";
            if (sNum[0] == '-')
            {
                sSign = "-";
                sNum = sNum.Substring(1);
            }

            if (sNum.Length <= 3)
                return sSign + sNum;

            // Each three digits past the first adds one unit. For 1234567 (seven digits), (7-1)/3
            // = 2 gives "M", iHead = 1, and the result is "1.23M". 12345 gives "12.3K", and 999999
            // truncates to "999K".
            int iUnit = (sNum.Length - 1) / 3;
            // Once the unit is capped at zz, iHead grows past 3, so the extra digits stay in front
            // with no decimal part.
            if (iUnit > UNIT_MAX)
                iUnit = UNIT_MAX;

            int iHead = sNum.Length - iUnit * 3;
            string sHead = sNum.Substring(0, iHead);
            if (iHead < 3)
                sHead += "." + sNum.Substring(iHead, 3 - iHead);

            return sSign + sHead + UnitName(iUnit);
        }

        private static string UnitName(int _unit)
        {
            if (_unit < UNIT.Length)
                return UNIT[_unit];

            int i = _unit - UNIT.Length;
            // i / 26 picks the first letter and i % 26 the second: unit 5 gives "aa" and unit 6
            // gives "ab".
            return "" + (char)('a' + i / 26) + (char)('a' + i % 26);
        }

        // 초 -> "mm:ss"
        public static string formatTimeMS(int _sec)
        {
            // Negative input shows as 00:00, and minutes do not wrap at 60, so 3725 gives "62:05".
            if (_sec < 0)
                _sec = 0;
            return (_sec / 60).ToString("00") + ":" + (_sec % 60).ToString("00");
        }

        // max 포함
        public static int RandomRange(int _min, int _max)
        {
            // Random.Next excludes its upper bound, so the +1 makes _max reachable; RandomRange(3,
            // 1) throws ArgumentOutOfRangeException.
            return random.Next(_min, _max + 1);
        }

        public static GameObject LoadPrefab(GameObject _parent, string _path, Vector3 _localPos)
        {
            GameObject go = Load(_parent, _path);
            // The position is set after parenting, so _localPos is relative to _parent.
            go.transform.localPosition = _localPos;
            return go;
        }

        public static GameObject LoadPrefabWorkout(string _name, GameObject _parent)
        {
            return Load(_parent, "Voxel/Workout/" + _name);
        }

        public static GameObject LoadPrefabJobImg(GameObject _parent, int _idx)
        {
            return Load(_parent, "JobImg/JobImg" + _idx);
        }

        public static GameObject LoadPrefabTuto(GameObject _parent, int _idx1, int _idx2)
        {
            return Load(_parent, "Tuto/Tuto" + _idx1 + "_" + _idx2);
        }

        public static GameObject LoadPopupPrefab(GameObject _parent, string _name)
        {
            return Load(_parent, "Popup/" + _name);
        }

        private static GameObject Load(GameObject _parent, string _path)
        {
            // A path with no asset under a Resources folder makes Resources.Load return null, and
            // Instantiate then throws. The clone becomes a child of _parent and keeps the prefab's
            // local transform values.
            return (GameObject)Object.Instantiate(Resources.Load(_path), _parent.transform);
        }
    }
}
