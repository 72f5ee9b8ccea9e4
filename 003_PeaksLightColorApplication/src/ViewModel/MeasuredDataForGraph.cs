/*
 * Holds one graph point: a data number and its measured value.
 */
namespace Peaks_LightColorApplication.ViewModel
{
    public class MeasuredDataForGraph
    {
        public int DataNo { get; set; }
        public double MeasValue { get; set; }
    }
}
