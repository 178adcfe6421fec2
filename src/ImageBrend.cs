/*
 * Wraps a single integer image value, like DataCard's image.
 */
namespace MasterCard
{
    class ImageBrend
    {
        public int image { get; set; }
    }
}
