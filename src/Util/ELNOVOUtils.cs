/*
 * Passes random-number and number-formatting calls to BO.util.Utils, so they share its generator
 * and unit suffixes.
 */
namespace ELNOVO.util
{
    // 미니게임용 (BO.util.Utils 사용)
    public static class Utils
    {
        public static int RandomRange(int _min, int _max)
        {
            return BO.util.Utils.RandomRange(_min, _max);
        }

        public static string formatNumber5(int _num)
        {
            return BO.util.Utils.formatNumberBI(_num);
        }
    }
}
