using System;
using System.Collections.Generic;
using Selretec.Translation;
using Peaks_LightColorApplication.ViewModel;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// Builds the translated item table for one instrument series and formats measured values for
    /// it. Item ids run 0.. for data attributes, 23.. for colour space items and 36.. for
    /// measurement conditions.
    /// </summary>
    public class DisplayItems
    {
        // Definition of instrument name
        const string ProductNameLs = "LS-";

        const string NameLs150 = "LS-150";
        const string NameCs160 = "CS-160";

        DisplayItemsData[] array;
        DisplayItemsDataName nameData;
        int csLsSelected;

        /// <summary>
        /// Displayed item list
        /// </summary>
        private List<DisplayItemsData> itemsList = new List<DisplayItemsData>();

        /// <summary>
        /// Data constructor
        /// </summary>
        /// <param name="productName">Instrument name</param>
        public DisplayItems(string productName)
        {
            // Every failure is swallowed. A null productName throws at Contains before nameData is
            // assigned, so every later call that uses nameData also fails silently.
            try
            {
                // Any name containing "LS-" selects the LS series (1). Every other name, including
                // an empty one, selects the CS series (0).
                if (productName.Contains(ProductNameLs))
                {
                    // Selection is LS series
                    csLsSelected = 1;
                }
                else
                {
                    // Selection is CS series
                    csLsSelected = 0;
                }

                // Set instrument name
                this.ProductName = productName;

                // Create the item name data for the selected series
                nameData = new DisplayItemsDataName(csLsSelected);

                // Initialize data of present language
                RenewalData(csLsSelected);
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }
        }

        /// <summary>
        /// Data constructor
        /// </summary>
        /// <param name="productName">Instrument name</param>
        /// <param name="viewmodel">MainWindowViewModel</param>
        public DisplayItems(string productName, MainWindowViewModel viewmodel)
        {
            // This does the same as the single-argument constructor, except that the name tables
            // are rebuilt from the view model before the item array is filled.
            try
            {
                if (productName.Contains(ProductNameLs))
                {
                    // Selection is LS series
                    csLsSelected = 1;
                }
                else
                {
                    // Selection is CS series
                    csLsSelected = 0;
                }

                // Set instrument name
                this.ProductName = productName;

                // Create the item name data for the selected series
                nameData = new DisplayItemsDataName(csLsSelected);

                // Initialize data of present language
                RenewalData(csLsSelected, viewmodel);
            }
            catch (Exception)    
            {
                // If Fail, do nothing
            }
        }

        /// <summary>
        /// Chromaticity effective figures
        /// </summary>
        public int ChromaticityFigger { get; set; }

        /// <summary>
        /// Product name
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Get LC instrument selector
        /// </summary>
        /// <returns>LC instrument selector</returns>
        public int GetCsLsSelected()
        {
            return csLsSelected;
        }

        /// <summary>
        /// Get a list of all item names.
        /// </summary>
        /// <returns> all items.</returns>
        public List<string> GetItemsNameList()
        {
            List<string> itemNameList = new List<string>();

            try
            {
                // An item is listed only if its Id names a value in the enums of the current
                // series. Items whose Id matches none of them are left out of the returned list.
                foreach (DisplayItemsData itemsData in itemsList)
                {
                    if (csLsSelected == 1)
                    {
                        if (Enum.GetName(typeof(LsColorSpaceId), itemsData.Id) != null)
                        {
                            itemNameList.Add(itemsData.Label);
                        }
                        else if (Enum.GetName(typeof(LsMeasureCondId), itemsData.Id) != null)
                        {
                            itemNameList.Add(itemsData.Label);
                        }
                        else if (Enum.GetName(typeof(DataAttributrId), itemsData.Id) != null)
                        {
                            itemNameList.Add(itemsData.Label);
                        }
                    }
                    else
                    {
                        if (Enum.GetName(typeof(ColorSpaceId), itemsData.Id) != null)
                        {
                            itemNameList.Add(itemsData.Label);
                        }
                        else if (Enum.GetName(typeof(CsMeasureCondId), itemsData.Id) != null)
                        {
                            itemNameList.Add(itemsData.Label);
                        }
                        else if (Enum.GetName(typeof(DataAttributrId), itemsData.Id) != null)
                        {
                            itemNameList.Add(itemsData.Label);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }

            return itemNameList;
        }

        /// <summary>
        /// Get a list of all item ids.
        /// </summary>
        /// <returns> all items.</returns>
        public List<int> GetIdList()
        {
            List<int> idList = new List<int>();

            foreach (DisplayItemsData itemsData in itemsList)
            {
                idList.Add(itemsData.Id);
            }

            return idList;
        }

        /// <summary>
        /// Refresh header
        /// </summary>
        /// <param name="viewmodel">MainWindowViewModel</param>
        public void UpdateHeader(MainWindowViewModel viewmodel)
        {
            nameData.UpdateItemNameHeader(viewmodel);
        }

        /// <summary>
        /// Refresh data
        /// </summary>
        /// <param name="sel">LC instrument selector</param>
        public void RenewalData(int sel)
        {
            try
            {
                // The selector is set on nameData first, because every count and name list read
                // below depends on it.
                nameData.CsLsSelectd = sel;
                csLsSelected = sel;

                // With the CS tables there are 23 data attributes, 13 colour space items and 18
                // conditions, giving 54 entries. Their ids are 0..22, 23..35 and 36..53. With the
                // LS tables there are 23, 1 and 18 entries, giving 42.
                int targetIndex = 0;
                int arrayIndex = 1;

                //number of disaplayed item
                int count = nameData.GetItemsNameCount();

                // Creating array for screen display
                if (array != null)
                {
                    array = null;
                }
                // An exception part way through the loop is swallowed and leaves the remaining
                // slots null. Later searches over the array then fail and return nothing.
                array = new DisplayItemsData[count];

                int colorNum = 0;

                colorNum = 0;
                for (; colorNum < count; colorNum++)
                {
                    array[colorNum] = new DisplayItemsData();

                    // The three ranges follow the order of the name tables: data attributes, then
                    // colour space, then conditions. Reordering the tables changes every id.
                    if (colorNum < nameData.GetDataAttributeNameCount())
                    {
                        // Data attribute
                        string[] dataName;
                        dataName = nameData.GetDataAttributeNameList();

                        // Display content
                        array[colorNum].Label = TranslationManager.Instance.Translate(dataName[colorNum]).ToString();
                        targetIndex = colorNum;

                        // Change the format according to the type
                        arrayIndex = 0;

                        array[colorNum].Id = colorNum;
                    }
                    else if (colorNum < nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount())
                    {
                        // Color space
                        string[] colorSpaceName;
                        colorSpaceName = nameData.GetColorSpaceNameList();

                        // Display content
                        array[colorNum].Label = TranslationManager.Instance.Translate(colorSpaceName[colorNum - nameData.GetDataAttributeNameCount()]).ToString();
                        targetIndex = colorNum - nameData.GetDataAttributeNameCount();

                        // Change the format according to the type
                        arrayIndex = 1;

                        // The offset of 23 makes the colour space ids line up with the
                        // ColorSpaceId values that ConvertDisplayValueString tests.
                        array[colorNum].Id = targetIndex + 23;
                    }
                    else
                    {
                        // Measurement conditions
                        string[] measCondName;
                        measCondName = nameData.GetMeasCondNameList();

                        // Display content
                        array[colorNum].Label = TranslationManager.Instance.Translate(measCondName[colorNum - (nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount())]).ToString();
                        targetIndex = colorNum - (nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount());

                        // Change the format according to the type

                        arrayIndex = 2;

                        // Condition ids start at 36, which is the cutoff ConvertDisplayValueString
                        // uses to send values to ConvertDataString.
                        array[colorNum].Id = targetIndex + 36;
                    }

                    // Get the format
                    string[] formatString = nameData.GetFormatNameList(arrayIndex);

                    // Color space items get a format only if they are defined
                    if (colorNum > nameData.GetDataAttributeNameCount() && colorNum < nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount())
                    {
                        // Get the enum name from the id
                        string enumName = Enum.GetName(typeof(ColorSpaceId), colorNum);

                        if (enumName == null)
                        {
                            array[colorNum].Format = string.Empty;
                        }
                        else
                        {
                            array[colorNum].Format = formatString[targetIndex];
                        }
                    }
                    else
                    {
                        // Data attribute and measurement parameters are ignored

                        array[colorNum].Format = formatString[targetIndex];
                    }
                }
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }
        }

        /// <summary>
        /// Refresh data
        /// </summary>
        /// <param name="sel">LC instrument selector</param>
        /// <param name="viewmodel">MainWindowViewModel</param>
        public void RenewalData(int sel, MainWindowViewModel viewmodel)
        {
            try
            {
                // The name tables are rebuilt before the selector is set and anything is counted,
                // so the counts and labels below come from the fresh tables.
                nameData.UpdateItemNameHeader(viewmodel);
                nameData.CsLsSelectd = sel;

                int targetIndex = 0;
                int arrayIndex = 1;

                //number of disaplayed item
                int count = nameData.GetItemsNameCount();

                // Creating array for screen display
                if (array != null)
                {
                    array = null;
                }
                array = new DisplayItemsData[count];

                int colorNum = 0;

                colorNum = 0;
                for (; colorNum < count; colorNum++)
                {
                    array[colorNum] = new DisplayItemsData();

                    if (colorNum < nameData.GetDataAttributeNameCount())
                    {
                        //  Data attribute
                        string[] dataName;
                        dataName = nameData.GetDataAttributeNameList();

                        // Display item
                        array[colorNum].Label = TranslationManager.Instance.Translate(dataName[colorNum]).ToString();
                        targetIndex = colorNum;

                        // Change the format according to the data type
                        arrayIndex = 0;

                        array[colorNum].Id = colorNum;
                    }
                    else if (colorNum < nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount())
                    {
                        // Color space
                        string[] colorSpaceName;
                        colorSpaceName = nameData.GetColorSpaceNameList();

                        // Display item
                        array[colorNum].Label = TranslationManager.Instance.Translate(colorSpaceName[colorNum - nameData.GetDataAttributeNameCount()]).ToString();
                        targetIndex = colorNum - nameData.GetDataAttributeNameCount();

                        // Change the format according to the data type
                        arrayIndex = 1;

                        array[colorNum].Id = targetIndex + 23;
                    }
                    else
                    {			
                        // Measurement parameters
                        string[] measCondName;
                        measCondName = nameData.GetMeasCondNameList();

                        // Display item
                        array[colorNum].Label = TranslationManager.Instance.Translate(measCondName[colorNum - (nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount())]).ToString();
                        targetIndex = colorNum - (nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount());

                        // Change the format according to the data type
                        arrayIndex = 2;

                        array[colorNum].Id = targetIndex + 36;
                    }
                    // Get the format
                    string[] formatString = nameData.GetFormatNameList(arrayIndex);

                    // Color space items get a format only if they are defined
                    if (colorNum > nameData.GetDataAttributeNameCount() && colorNum < nameData.GetDataAttributeNameCount() + nameData.GetColorSpaceNameCount())
                    {
                        // Get the enum name from the id
                        string enumName = Enum.GetName(typeof(ColorSpaceId), colorNum);

                        if (enumName == null)
                        {
                            array[colorNum].Format = string.Empty;
                        }
                        else
                        {
                            array[colorNum].Format = formatString[targetIndex];
                        }
                    }
                    else
                    {
                        // Data attributes, measurement parameters are ignored

                        array[colorNum].Format = formatString[targetIndex];
                    }
                }
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }
        }

        /// <summary>
        /// Set items.
        /// </summary>
        /// <param name="dataList"> Item list.</param>
        public void SetItems(List<string> dataList)
        {
            try
            {
                // The previous selection is cleared first. Names that match no label are skipped,
                // and a repeated name adds the same item again.
                itemsList.Clear();
                DisplayItemsData data;
                foreach (string str in dataList)
                {
                    data = FindId(str);
                    if (data != null)
                    {
                        itemsList.Add(data);
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Initialize selected items at start up.
        /// </summary>
        /// <param name="idList"> The list of item IDs</param>
        public void InitSelectedId(List<int> idList)
        {
            try
            {
                // This replaces the current selection. Ids with no matching item are skipped, and
                // the order of idList is kept.
                itemsList.Clear();
                int arySize = nameData.GetItemsNameCount();

                foreach (int id in idList)
                {
                    for (int i = 0; i < arySize; i++)
                    {
                        if (array[i].Id.Equals(id))
                        {
                            itemsList.Add(array[i]);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Set selected items independ of the double-clicking of the grid.
        /// </summary>
        /// <param name="idList"> The list of item IDs</param>
        public void SelectedId(List<int> idList)
        {
            try
            {
                // Unlike InitSelectedId, this appends without clearing, so an id that is already
                // selected is added a second time.
                int arySize = nameData.GetItemsNameCount();

                foreach (int id in idList)
                {
                    for (int i = 0; i < arySize; i++)
                    {
                        if (array[i].Id.Equals(id))
                        {
                            itemsList.Add(array[i]);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Convert the format specification(LS / CS) and arrangement of the value of the measurement data string (ToString)
        /// </summary>
        /// <param name="data">The value corresponding to the item ID of measurement data (minus a value of the LS instruments x and y chromaticity)</param>
        /// <param name="id">Display validation input items ID</param>
        /// <param name="form">Display format(Error:-1 / Real:0 / Ratio:1)</param>
        /// <param name="ty">Zero suppression format(normal / zeoro suppression / zero absolute value suppression)</param>
        /// <returns>Format specification(LS / CS) and arrangement of the value of the measurement data string</returns>
        public string ConvertDisplayValueString(object data, int id, DisplayStyle form, ZeroSuppress ty = ZeroSuppress.ValstrNormal, bool isMonior = true)
        {
            string displayValue = string.Empty;

            try
            {
                // Colorimetric value
                if (Enum.IsDefined(typeof(ColorSpaceId), ((ColorSpaceId)id)) && id < 36)
                {
                    displayValue = this.ConvertColorSpaceString(data, ((ColorSpaceId)id), form, ty, isMonior);
                }
                else
                {
                    // Data attribute or measurement parameters
                    displayValue = this.ConvertDataString(data, id, form, ty);
                }
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }

            return displayValue;
        }

        /// <summary>
        /// Set the display value of one monitor column. The list holds display type, display data
        /// (DisplaySampleValue1..3) and error code as sent by the measurement; the values per
        /// column are kept in a fourth entry, added on first use.
        /// </summary>
        /// <param name="paramList">Display type, display data, error code (and values per column)</param>
        /// <param name="column">Monitor column</param>
        /// <param name="index">Number of the display value (0:DisplaySampleValue1 - 2:DisplaySampleValue3)</param>
        /// <param name="pass">0: first fill, 1: fill after the screen has been drawn (both write the same value)</param>
        public void SetValueData(ref List<object> paramList, int column, int index, int pass)
        {
            if (paramList.Count < 4)
            {
                paramList.Add(new double[3]);
            }

            Dradevio.MeasurementData data = (Dradevio.MeasurementData)paramList[1];
            ((double[])paramList[3])[column] = data.ColorSpaceValue["DisplaySampleValue" + (index + 1)];
        }

        #region Private method
        /// <summary>
        /// Search id from item name.
        /// </summary>
        /// <param name="itemName">item name</param>
        /// <returns>item</returns>
        private DisplayItemsData FindId(string itemName)
        {
            try
            {
                int arySize = nameData.GetItemsNameCount();

                for (int i = 0; i < arySize; i++)
                {
                    // The first item whose translated label matches is returned, and the match is
                    // case-sensitive. An item with a null label throws, which ends the search with
                    // null.
                    if (array[i].Label.Equals(itemName))
                    {
                        return array[i];
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }

            return null;
        }

        /// <summary>
        /// Convert the format specification and arrangement of the value of the measurement data string (to the color space)
        /// </summary>
        /// <param name="obj">Value of measured data attributes and color space</param>
        /// <param name="id">Display validation input items ID</param>
        /// <param name="form">Display format(Error:-1 / Real:0 / Ratio:1)</param>
        /// <param name="ty">Zero suppression format(normal / zeoro suppression / zero absolute value suppression)</param>
        /// <returns>Format specification and alignment of the value of the measurement data string (to the color space)</returns>
        private string ConvertColorSpaceString(object obj, ColorSpaceId id, DisplayStyle form, ZeroSuppress ty, bool isMonior)
        {
            string str = string.Empty;
            OutputStyle outType1 = OutputStyle.OutputNormal;
            StringUtility util = new StringUtility();

            try
            {
                // A value that cannot be converted to double throws here, and the caller gets an
                // empty string.
                double data = Convert.ToDouble(obj);

                // LS series displays only Lv
                if (ProductName.Contains(ProductNameLs))
                {
                    // An LS instrument produces text only for Lv. All other colour values become
                    // an empty string.
                    if (ColorSpaceId.Lv != id)
                    {
                        return str;
                    }
                }

                // Zero supptess
                if (ty == ZeroSuppress.ValstrZeroFill)
                {
                    // Zero fill
                    outType1 = OutputStyle.OutputZerofill;
                }
                else if (ty == ZeroSuppress.ValstrSzeroFill)
                {
                    // Four digits to zero fill
                    outType1 = OutputStyle.OutputSignedzerofill;
                }

                if (ColorSpaceId.Lv == id || ColorSpaceId.X == id || ColorSpaceId.Y == id || ColorSpaceId.Z == id)
                {
                    // Lv, CapX, CapY, CapZ
                    DecimalSpec temp;

                    if ((form == DisplayStyle.ValReal || DisplayStyle.Ratio == form))
                    {
                        // Exception handling of the LS-CCF correction
                        if (ProductName.Contains(ProductNameLs) && ColorSpaceId.Lv == id && DisplayStyle.Ratio == form)
                        {
                            // CCF correction
                            temp = DecimalSpec.Warrant2Decimal;
                        }
                        else
                        {
                            temp = this.GetWarrantSpec();
                        }

                        str = util.GetLvString(outType1, data, temp);
                    }
                    else
                    {
                        // Any display style other than real or ratio is written with a sign.
                        str = util.GetLvString(OutputStyle.OutputSigned, data, this.GetWarrantSpec());
                    }
                }
                else if (ColorSpaceId.x == id || ColorSpaceId.y == id || ColorSpaceId.SuDash == id || ColorSpaceId.SvDash == id)
                {
                    int NumDigit;
                    NumberOfFigures digit;
                    // On a monitor, ChromaticityFigger 3 gives 3 digits and any other value gives
                    // 4. Values not shown on a monitor always use 4 digits.
                    if (isMonior)
                    {
                        NumDigit = ChromaticityFigger == 3 ? (int)NumberOfFigures.Digit3 : (int)NumberOfFigures.Digit4;
                        digit = (NumberOfFigures)NumDigit;
                    }
                    else
                    {
                        digit = NumberOfFigures.Digit4;
                    }
                    // x, y, u'v'
                    if (form == DisplayStyle.ValReal)
                    {
                        // Real
                        str = util.Get8n(outType1, data, digit);
                    }
                    else
                    {
                        // Error, Ratio
                        str = util.Get8n(OutputStyle.OutputSigned, data, digit);
                    }
                }
                else if (ColorSpaceId.Duv == id)
                {
                    // duv
                    if (form == DisplayStyle.ValReal)
                    {
                        // Real
                        str = util.Get8n(OutputStyle.OutputSigned, data, NumberOfFigures.Digit3); ;
                    }
                }
                else if (ColorSpaceId.Tcp == id)
                {
                    // Tcp
                    if (form == DisplayStyle.ValReal)
                    {
                        // Real
                        str = util.Get8to5dec(outType1, data);
                    }
                    else
                    {
                        // Error, Ratio
                        str = util.Get8to5dec(OutputStyle.OutputSigned, data);
                    }
                }
                else if (ColorSpaceId.Pe == id || ColorSpaceId.Ramdad == id)
                {
                    // Pe, Range
                    if (form == DisplayStyle.ValReal)
                    {
                        // Real
                        str = util.Get3to1dec(outType1, data);
                    }
                    else
                    {
                        // Error, Ratio
                        str = util.Get3to1dec(OutputStyle.OutputSigned, data);
                    }
                }
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }

            return str;
        }

        /// <summary>
        /// Convert the format specification arrangement of the value of the measurement data string (to data attributes and measurement parameters)
        /// </summary>
        /// <param name="data">Value of measured data attributes and measurement parameters</param>
        /// <param name="id">Display validation input items ID</param>
        /// <param name="form">Display format(Error:-1 / Real:0 / Ratio:1)</param>
        /// <param name="ty">Zero suppression format(normal / zeoro suppression / zero absolute value suppression)</param>
        /// <returns>Formatted value string</returns>
        private string ConvertDataString(object data, int id, DisplayStyle form, ZeroSuppress ty)
        {
            string str = string.Empty;
            StringUtility util = new StringUtility();

            try
            {
                // The first array item with a matching id supplies the composite format. For
                // example, "{0,2:D}" turns 5 into " 5".
                foreach (DisplayItemsData element in array)
                {
                    if (element.Id == id)
                    {
                        // If the format does not suit the value's type (for example "D" applied to
                        // a double), the FormatException is swallowed and an empty string is
                        // returned.
                        str = string.Format(@element.Format, data);
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }

            return str;
        }

        /// <summary>
        /// Get instrument's effective figure setting
        /// </summary>
        /// <returns>Instrument's effective figure setting</returns>
        private DecimalSpec GetWarrantSpec()
        {
            DecimalSpec dataDecimal = DecimalSpec.Warrant2Decimal;

            try
            {
                // LS-150 is checked before CS-160 and gets 3 decimals, CS-160 gets 1, and every
                // other name, including a null one, gets 2.
                if (this.ProductName != null)
                {
                    if (this.ProductName.Contains(NameLs150))
                    {
                        // LS-150
                        return DecimalSpec.Warrant3Decimal;
                    }
                    else if (this.ProductName.Contains(NameCs160))
                    {
                        // CS-160
                        return DecimalSpec.Warrant1Decimal;
                    }
                }
            }
            catch (Exception)
            {
                // If Fail, do nothing
            }

            return dataDecimal;     // Other instruments
        }
        #endregion
    }

    /// <summary>
    /// Measurement item
    /// </summary>
    public class DisplayItemsData
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Field
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Data format
        /// </summary>
        public string Format { get; set; }
    }
}
