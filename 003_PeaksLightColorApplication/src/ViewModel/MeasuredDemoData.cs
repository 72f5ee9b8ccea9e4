/*
 * Simulates a measuring device by adding one fixed colour reading to the list held by the base
 * class on each call. AddData reads the shared SampleCount to pick a reading. It then adds that
 * reading to DataList and increments SampleCount, so repeated calls step through the samples in
 * order. Counts 1 to 5 map to preset readings, and any other count gets a generic reading named
 * after the count.
 */
namespace Peaks_LightColorApplication.ViewModel
{
    using Model;

    /// <summary>
    /// Inherits DataList and SampleCount from BaseData, and this class both reads and changes them.
    /// </summary>
    class MeasuredDemoData:BaseData<DemoDataListItem>
    {
        /// <summary>
        /// 模拟测量增加数据至列表
        /// </summary>
        public void AddData()
        {      
            // Only one of these locals is assigned per call, by whichever case runs.
            DemoDataListItem item1,item2, item3,item4,item5,item;
            // The current count selects the reading, so the increment inside each case is what
            // moves the next call on to the following sample.
            switch (SampleCount)
            {
                // Every reading uses TargetNo "1" and GroupTraits "25 degree", and all measured
                // values are stored as strings rather than numbers.
                case 1:
                    item1 = new DemoDataListItem()
                    {
                       DataName = "Sample1",
                       TargetNo = "1",
                       GroupTraits="25 degree",
                       LValue="99.03",
                       AValue="0.16",
                       BValue="-0.40",
                       DLValue="-0.02",
                       DAValue="0.46",
                       DBValue="-0.03",
                    }; 
                    DataList.Add(item1);
                    SampleCount++;
                    break;

                case 2:
                    item2 = new DemoDataListItem()
                    {
                       DataName = "Sample2",
                       TargetNo = "1",
                       GroupTraits="25 degree",
                       LValue="99.06",
                       AValue="-0.06",
                       BValue="-0.20",
                       DLValue="0.01",
                       DAValue="0.24",
                       DBValue="0.18",
                    }; 
                    DataList.Add(item2);
                    SampleCount++;
                    break;

                case 3:
                    item3 = new DemoDataListItem()
                    {
                       DataName = "Sample3",
                       TargetNo = "1",
                       GroupTraits="25 degree",
                       LValue="99.02",
                       AValue="-0.09",
                       BValue="-0.32",
                       DLValue="0.03",
                       DAValue="0.23",
                       DBValue="0.05",
                    }; 
                    DataList.Add(item3);
                    SampleCount++;
                    break;
                // Cases 4 and 5 carry the same readings as case 3 and differ only in DataName.
                case 4:
                    item4 = new DemoDataListItem()
                    {
                       DataName = "Sample4",
                       TargetNo = "1",
                       GroupTraits="25 degree",
                       LValue="99.02",
                       AValue="-0.09",
                       BValue="-0.32",
                       DLValue="0.03",
                       DAValue="0.23",
                       DBValue="0.05",
                    }; 
                    DataList.Add(item4);
                    SampleCount++;

                    break;
                case 5:
                    item5 = new DemoDataListItem()
                    {
                       DataName = "Sample5",
                       TargetNo = "1",
                       GroupTraits="25 degree",
                       LValue="99.02",
                       AValue="-0.09",
                       BValue="-0.32",
                       DLValue="0.03",
                       DAValue="0.23",
                       DBValue="0.05",
                    }; 
                    DataList.Add(item5);
                    SampleCount++;
                    break;

                default:
                    // Reached for any count outside 1 to 5, including zero or a negative count;
                    // with SampleCount 7 the item is named "Sample7" and has LValue "97.02"
                    // instead of the 99.xx values of the preset cases.
                    item = new DemoDataListItem()
                    {
                       DataName = "Sample"+SampleCount.ToString(),
                       TargetNo = "1",
                       GroupTraits="25 degree",
                       LValue="97.02",
                       AValue="-0.09",
                       BValue="-0.32",
                       DLValue="0.03",
                       DAValue="0.23",
                       DBValue="0.05",
                    }; 
                    DataList.Add(item);
                    // The increment comes after Add, so the item's name matches the count before
                    // the increment and the next call produces the next number.
                    SampleCount++;
                    break;
            }

        }
    }
}
