/*
 * Holds one saved card: six text fields and two integers, read in this order from binary files.
 */
namespace MasterCard
{
    class DataCard
    {
        public string company { get; set; }
        public string name { get; set; }
        public string family { get; set; }
        public string information { get; set; }
        public string namber { get; set; }
        public string code { get; set; }
        /// <summary>
        /// Used as an Android drawable resource id when the card is shown.
        /// </summary>
        public int image { get; set; }
        public int position { get; set; }
    }
}
