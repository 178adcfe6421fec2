/*
 * Static fields that activities share, such as the last scan's format and number.
 */
using System.Collections.Generic;

namespace MasterCard
{
    static class DataCentr
    {
        public static string ScanNamber, ScanCode;
        public static int CardNamber;
        public static List<DataCard> Cards;
    }
}
