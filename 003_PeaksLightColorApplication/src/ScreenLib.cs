/*
 * Collects helpers for a WPF application: culture and decimal-separator lookup, process and screen
 * queries, regex string cleanup, date reformatting, logical-tree searches and a family of key
 * filters for numeric TextBoxes. The filters chain: CheckedInputData calls IsDigit, which reads
 * the current thread culture's decimal separator and asks IsNumLockNumberKey, IsNumberKey and
 * IsDecimalPoint, then CheckedInputData applies caret and length rules and finally IsMaxInput,
 * rejecting a key by setting Handled. The class has no fields, so its only shared state is the
 * current thread's culture, the controls passed in and MainWindow.MainInstance. Many methods catch
 * every exception and return their default value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using TextBox = System.Windows.Controls.TextBox;


namespace Peaks_LightColorApplication
{
    public sealed class ScreenLib
    {
        /// <summary>
        /// Returns one name per running process, so a program with several instances appears
        /// several times.
        /// </summary>
        public void GetProcessList(out List<string> processList)
        {
            processList = new List<String>();

            Process[] named_process_array = Process.GetProcesses();
            foreach (Process process in named_process_array)
            {
                processList.Add(process.ProcessName);
            }
        }

        /// <summary>
        /// ディスプレイの解像度を評価します。
        /// </summary>
        /// <param name="vertical">ディスプレイ幅</param>
        /// <param name="horizontal">ディスプレイ高さ</param>
        /// <returns>true:動作保証外</returns>
        public bool CheckDisplayResolution(int vertical, int horizontal)
        {
            // A fresh instance behaves the same as this one because the class has no fields.
            var library = new Peaks_LightColorApplication.ScreenLib();

            int width_buff = 0;
            int height_buff = 0;

            library.GetScreenBounds(out width_buff, out height_buff);

            // True means the primary screen is smaller in either direction; a 1280 by 720 screen
            // checked against 1366 and 768 gives true. Only the first argument is compared with
            // width and only the second with height, and other monitors are ignored.
            if (width_buff < vertical || height_buff < horizontal)
            {
                return true;
            }

            return false;
        }

        public void GetScreenBounds(out int width, out int height)
        {
            Rectangle screenSize = new Rectangle();
            // Bounds is the primary monitor's full area in pixels, taskbar included.
            screenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            width = screenSize.Width;
            height = screenSize.Height;
        }
        
        public string GetCurrentCultureName()
        {
            return Thread.CurrentThread.CurrentCulture.Name;
        }

        /// <summary>
        /// Fills the decimal separator and display name only when cultureName matches an entry of
        /// the list below exactly, case included; otherwise both outputs stay empty.
        /// </summary>
        public void GetCulture(string cultureName, out string numDecSep, out string dispName)
        {
            string[] cultureList = new string[] {
                "ja-JP",
                "en-US",
                "en-GB",
                "fr-FR",
                "es-ES",
                "de-AT",
                "de-DE",
                "de-LI",
                "de-LU",
                "de-CH",
                "zh-HK",
                "zh-MO",
                "zh-CN",
                "zh-Hans",
                "zh-SG",
                "zh-TW",
                "zh-Hant",
                "it-IT",
                "it-CH"
            };

            int index = 0;
            numDecSep = string.Empty;
            dispName = string.Empty;
            bool existCulture = false;

            try
            {
                // After a miss, index equals the list length, but it is only read when a match set
                // existCulture.
                foreach (String culture in cultureList)
                {
                    if (culture.Equals(cultureName))
                    {
                        existCulture = true;
                        break;
                    }
                    index++;
                }

                // The loop body runs once and then breaks, so it acts as a single block.
                for(;;)
                {
                    if (existCulture)
                    {
                        // For example "fr-FR" yields "," as separator and "en-US" yields ".". If
                        // the culture cannot be created, the catch leaves the outputs empty.
                        CultureInfo ci = new CultureInfo(cultureList[index]);
                        dispName = ci.DisplayName;
                        NumberFormatInfo n = ci.NumberFormat;
                        numDecSep = n.NumberDecimalSeparator;
                    }
                    break;
                }
            }
            catch(Exception)
            {

            }
        }


        /// <summary>
        /// Changes the current thread culture's NumberFormatInfo in place, so later formatting and
        /// GetCurrentCultureInfo on this thread see the new mark. If that format object is
        /// read-only, the setter throws and the change is dropped. A later ChangeCurrentCulture
        /// replaces the culture and discards the change, so call this after it.
        /// </summary>
        public void SetNumberDecimalSeparator(string mark)
        {
            try
            {
                CultureInfo currentCultureName = Thread.CurrentThread.CurrentCulture;
                NumberFormatInfo n = currentCultureName.NumberFormat;
                n.NumberDecimalSeparator = mark;
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Returns the list separator of the current thread culture, which differs between
        /// cultures.
        /// </summary>
        public String GetListSeparator()
        {
            CultureInfo currentCultureName = Thread.CurrentThread.CurrentCulture;
            TextInfo n = currentCultureName.TextInfo;
            return n.ListSeparator;
        }

        public bool CheckCurrentProcess()
        {
            try
            {
                // Matching is by process name only, so any other process with the same name also
                // counts as a second instance. If the query throws, the method falls through and
                // returns false.
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    return true;   // 2重起動の場合は処理を行わない（windowを開かない）
                }
                return false;   // 1重起動の場合、処理を続行する
            }
            catch (Exception) //例外
            {
            }

            return false;
        }

        /// <summary>
        /// Enum.ToObject accepts any integral value, including one that matches no declared member.
        /// </summary>
        public object ChangeEnumMember(Type enum_type, object data)
        {
            return Enum.ToObject(enum_type, data);
        }

        /// <summary>
        /// Enum.IsDefined throws when data is neither a string nor of the enum's underlying type,
        /// and that exception is not caught here.
        /// </summary>
        public bool IsEnumMember(Type enum_type, object data)
        {
            return Enum.IsDefined(enum_type, data);
        }

        public bool IsNumericalValue(string degit)
        {
            // A null argument makes IsMatch throw; the catch then leaves ret false.
            bool ret = false;

            try
            {
                // Accepts one optional sign, digits, one optional dot and at least one trailing
                // digit. For example "1.5", "-3" and ".5" match, while "", "5.", "--3" and "1x5"
                // do not.
                Regex reg = new Regex(@"^[+-]?[0-9]*\.?[0-9]+$");
                if (reg.IsMatch(degit))
                {
                    ret = true;
                }
            }
            catch (Exception)//例外
            {
                
            }

            return ret;
        }

        /// <summary>
        /// Removes spaces and tabs that end a line or the whole string. The lookahead keeps the
        /// line break itself, so "a  \r\nb\t" becomes "a\r\nb". A null argument ends in the catch
        /// and returns an empty string.
        /// </summary>
        public string ReplaceString(string data)
        {
            String return_data = String.Empty;

            try
            {
                Regex reg = new Regex(@"[ \t]+(?=\r?\n|$)");
                return_data = reg.Replace(data, String.Empty);
            }
            catch (Exception)//例外
            {

            }

            return return_data;
        }

        /// <summary>
        /// Same as ReplaceString but NUL characters are trimmed too, so "AB\0\0" becomes "AB".
        /// </summary>
        public string ReplaceZero(string data)
        {
            String return_data = String.Empty;

            try
            {
                Regex reg = new Regex(@"[ \0\t]+(?=\r?\n|$)");
                return_data = reg.Replace(data, String.Empty);
            }
            catch (Exception)//例外
            {

            }

            return return_data;
        }

        /// <summary>
        /// Each year/month/day run, with a year of two or four digits and a month and day of one or
        /// two digits, is rewritten in the order chosen by sel. Text outside a match passes
        /// unchanged. A sel other than 1, 2 or 3 returns an empty string.
        /// </summary>
        public string ChangeDataFormat(string data,int sel)
        {
            String d_format = String.Empty;

            try
            {
                if(sel == 1) //mm/dd/yy
                    d_format = Regex.Replace(data, @"(?<year>(?:\d\d)?\d\d)/(?<month>\d\d?)/(?<day>\d\d?)", "${month}/${day}/${year}");
                else if(sel == 2) //dd/mm/yy
                    d_format = Regex.Replace(data, @"(?<year>(?:\d\d)?\d\d)/(?<month>\d\d?)/(?<day>\d\d?)", "${day}/${month}/${year}");
                else if(sel == 3) //yy/mm/dd
                    d_format = Regex.Replace(data, @"(?<year>(?:\d\d)?\d\d)/(?<month>\d\d?)/(?<day>\d\d?)", "${year}年${month}月${day}日");

            }
            catch (Exception)//例外
            {
                
            }

            return d_format;
        }
        
        /// <summary>
        /// 数値人とテキストボックスに入力できるか判定
        /// </summary>
        /// <param name="control">チェック対象のコントロール</param>
        /// <param name="inputCode">入力キー</param>
        /// <returns>true:数値として入力できる,false:数値として入力できない</returns>
        public bool IsDigit(TextBox control, Key inputCode)
        {
            // Returns true only for digit, separator, minus or Enter keys that still fit the
            // current text.
            bool result = false;

            try
            {
                // The separator comes from the current thread culture, so it follows
                // ChangeCurrentCulture and SetNumberDecimalSeparator.
                var library = new Peaks_LightColorApplication.ScreenLib();
                String cultureName = string.Empty;
                String sep = string.Empty;
                String dispName = string.Empty;
                library.GetCurrentCultureInfo(out cultureName, out sep, out dispName);

                // Any key outside these groups leaves result false.
                if (IsNumLockNumberKey(inputCode, sep) || IsNumberKey(inputCode ,sep) || inputCode == Key.Enter)
                {
                    string text = control.Text;

                    // result first records whether the key is this culture's decimal separator; a
                    // second separator is refused, so "1.5" followed by "." returns false.
                    result = IsDecimalPoint(sep, inputCode);
                    int pos = text.IndexOf(sep);
                    if (pos != -1)
                    {
                        if (result)
                        {
                            return false;
                        }
                    }

                    //基点の前一文字に'-'の場合はスルーします、
                    int sel_start = text.IndexOf('-');
                    // Once the text holds a '-', every further minus key is refused, whatever the
                    // caret position.
                    if (sel_start != -1)
                    {
                        if (inputCode == Key.OemMinus || inputCode == Key.Subtract)
                        {
                            return false;
                        }
                    }
                    result = true;              
                }
            }
            catch (Exception)
            {

            }

            return result;
        }

        /// <summary>
        /// The first test admits numeric-keypad digits, Subtract, Decimal and the main-row comma
        /// and period. Of these, separator keys pass only when IsDecimalPoint accepts them for
        /// numDecSep; with "," OemComma passes and OemPeriod and Decimal do not.
        /// </summary>
        public bool IsNumLockNumberKey(Key inputCode, string numDecSep)
        {
            bool result = false;

            if ((Key.NumPad0 <= inputCode && inputCode <= Key.NumPad9) ||
                Key.Subtract == inputCode ||    //[-]
                Key.OemComma == inputCode ||    //フランス語圏
                Key.OemPeriod == inputCode ||   //その他の言語圏
                inputCode == Key.Decimal)
            {
            }
            else
            {
                return result;
            }

            if ((Key.OemPeriod != inputCode &&
                inputCode != Key.Decimal &&
                Key.OemComma != inputCode) ||
                (IsDecimalPoint(numDecSep, inputCode)))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The first test admits top-row digits, OemMinus, OemPeriod and Decimal, so a main-row
        /// comma never passes here even when "," is the separator. With separator "." both
        /// OemPeriod and Decimal pass; with "," neither does.
        /// </summary>
        public bool IsNumberKey(Key inputCode ,string numDecSep)
        {
            bool result = false;

            if ((Key.D0 <= inputCode && inputCode <= Key.D9) ||
                Key.OemMinus == inputCode || 
                Key.OemPeriod == inputCode ||
                inputCode == Key.Decimal)
            {
            }
            else 
            {
                return result;
            }

            if ((Key.OemPeriod != inputCode &&
                inputCode != Key.Decimal &&
                Key.OemComma != inputCode) ||
                (IsDecimalPoint(numDecSep, inputCode)))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Digits, Tab and Enter always pass. A minus key passes only into an empty text, so ""
        /// plus '-' gives true and "5" plus '-' gives false.
        /// </summary>
        public bool IsNumericalValue(string text ,Key inputCode)
        {
            bool result = false;
            try
            {
                if ((Key.D0 <= inputCode && inputCode <= Key.D9) ||
                    (Key.NumPad0 <= inputCode && inputCode <= Key.NumPad9) ||
                    (Key.Subtract == inputCode || Key.OemMinus == inputCode ||
                    inputCode == Key.Tab ) ||
                    inputCode == Key.Enter)
                {
                    int count = text.LastIndexOf('-');
                    if (Key.Subtract == inputCode || Key.OemMinus == inputCode)
                    {
                        if(count == -1 && text.Length == 0)
                        {
                            result = true;
                        }
                        else 
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                else 
                {
                    result = false;
                }
            }
            catch (Exception)//例外
            {
            }
            return result;
        }

        public bool IsDateTime(string text , Key inputCode)
        {
            bool result = false;

            try
            {
                // Decides from the key alone: top-row digits and the two slash keys, OemQuestion
                // on the main row and Divide on the keypad. Keypad digits are refused.
                if ((Key.D0 <= inputCode && inputCode <= Key.D9) ||
                   (Key.OemQuestion == inputCode || inputCode == Key.Divide))
                {
                    result = true;
                }
            }
            catch (Exception)//例外
            {

            }
            return result;
        }

        /// <summary>
        /// Splits on commas by recursion, one call per comma, adding each piece to wordList. Only
        /// the last piece is cut at its first '(', so "a,b,c(d)" adds "a", "b", "c" and "x(1,2),y"
        /// adds "x(1", "2)", "y". An exception returns false and keeps the pieces already added.
        /// </summary>
        public bool SplitWord(object dataText, ref List<string> wordList)
        {
            bool result = false;

            try
            {
                string sLineTemp = dataText.ToString();

                String data = String.Empty;

                int reifnCheck = sLineTemp.IndexOf(",");

                if (-1 == reifnCheck)
                {
                    //括弧を含んでいるなら括弧内は別処理
                    int bracketscheck = sLineTemp.IndexOf("(");
                    if(-1 < bracketscheck)
                    {
                        data = sLineTemp.Substring(0, bracketscheck);
                        wordList.Add(data);
                        return true;
                    }

                    wordList.Add(sLineTemp);
                    return true;
                }
                else
                {
                    data = sLineTemp.Substring(0, reifnCheck);
                }
                wordList.Add(data);

                //　残りのデータを取得
                string dataLast = sLineTemp.Substring(reifnCheck + 1);
                result = SplitWord(dataLast, ref wordList);
            }
            catch (Exception)//例外
            {
            }
            return result;
        }

        public void DateSplit(char code , ref String dateValue ,ref List<byte> dataList)
        {
            int index = -1; 
            // Each piece up to the next code character is removed from dateValue and added as a
            // byte. The text after the last code stays in dateValue and is not added; with '/',
            // "12/300/x/5" adds 12, 0, 0 and leaves "5", because 300 does not fit a byte and "x"
            // is not a number.
            while ((index = dateValue.IndexOf(code)) != -1)
            {
                var temp_word = dateValue.Substring(0, index);
                dateValue = dateValue.Substring(index + 1);

                byte buffer = 0;
                if (byte.TryParse(temp_word, out buffer))
                {
                    dataList.Add(buffer);
                }
                else
                {
                    dataList.Add(0);
                }
            }
        }


        /// <summary>
        /// Sets the culture used to look up resources on the current thread only. An unknown name
        /// throws, and nothing here catches it.
        /// </summary>
        public void ChangeCurrentUICulture(String cul)
        {
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cul);
        }

        /// <summary>
        /// Sets the culture used for number and date formatting on the current thread only. It
        /// replaces any separator set by SetNumberDecimalSeparator, and an unknown name throws.
        /// </summary>
        public void ChangeCurrentCulture(String cul)
        {
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cul);
        }

        /// <summary>
        /// Walks the logical tree depth first and collects elements whose runtime type name equals
        /// objName exactly, so subclasses with other names are not found. A matched element's own
        /// children are not searched, and the cast to T throws if T does not fit.
        /// </summary>
        public void GetControls<T>(DependencyObject obj, String objName, ref List<T> ctrlList)
        {
            foreach (object o in LogicalTreeHelper.GetChildren(obj))
            {
                // Dependencyオブジェクトかどうか
                if (o is DependencyObject)
                {
                    if (o.GetType().Name.Equals(objName))
                    {
                        ctrlList.Add((T)o);
                    }
                    else
                    {
                        GetControls(o as DependencyObject, objName, ref ctrlList);
                    }
                }
            }

            return;
        }

        /// <summary>
        /// 入力可能かチェックする
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool IsDataEdit(DependencyObject obj)
        {
            // True when any Label under obj has a Background equal, by Equals, to the brush from
            // MainWindow.MainInstance.GetEditColor().
            List<Label> labelList = new List<Label>();
            GetControls<Label>(obj, "Label", ref labelList);
            foreach (var label in labelList)
            {
                //ラベルに入力可の色が入っていたら 
                if (label.Background.Equals(MainWindow.MainInstance.GetEditColor()))
                {
                    return true;
                }
            }

            return false;
        }


        public void GetDriveInfo(string drivePath, out Int64 freeSpace, out Int64 totalSize, out Int64 totalSpace)
        {

            // All three outputs stay 0 when the drive is not ready. An invalid drivePath makes the
            // DriveInfo constructor throw, and nothing here catches it.
            freeSpace = totalSize = totalSpace = 0;

            //文字列からDriveInfoのインスタンスを作成
            DriveInfo drive_info = new DriveInfo(drivePath);
            //利用可能か調べる
            if (drive_info.IsReady)
            {
                //使用可能な空き容量
                freeSpace = drive_info.AvailableFreeSpace;

                //ディスクの合計サイズ
                totalSize = drive_info.TotalSize;

                //ディスクの空き容量
                totalSpace = drive_info.TotalFreeSpace;

            }
        }

        /// <summary>
        /// Accepts Tab and the six left and right modifier keys.
        /// </summary>
        public Boolean IsInputControlKey(KeyEventArgs e)
        {
            if (e.Key == Key.Tab)
            {
                return true;
            }
            if (e.Key == Key.LeftAlt || e.Key == Key.LeftCtrl || e.Key == Key.LeftShift || e.Key == Key.RightAlt || e.Key == Key.RightCtrl || e.Key == Key.RightShift)
            {
                return true;
            }

            return false;
        }

        public Boolean IsInputCursorKey(KeyEventArgs e)
        {
            // Accepts only the four arrow keys.
            if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Up || e.Key == Key.Down)
            {
                return true;
            }

            return false;
        }

        public Boolean IsInputFunctionKey(KeyEventArgs e)
        {
            // Relies on F1 to F12 being consecutive values of the Key enum.
            if (Key.F1 <= e.Key && e.Key <= Key.F12)
            {
                return true;
            }

            return false;
        }

        public Boolean IsInputNumericKey(KeyEventArgs e)
        {
            // Relies on D0 to D9 and NumPad0 to NumPad9 each forming a consecutive range of the
            // Key enum.
            if (((Key.D0 <= e.Key) && (e.Key <= Key.D9)) || ((Key.NumPad0) <= (e.Key) && (e.Key <= Key.NumPad9)))
            {
                return true;
            }

            return false;
        }

        public Boolean IsInputAlphabetKey(KeyEventArgs e)
        {
            // Relies on A to Z being consecutive values of the Key enum.
            if (Key.A <= e.Key && e.Key <= Key.Z)
            {
                return true;
            }

            return false;
        }

        public Boolean IsInputOtherKey(KeyEventArgs e)
        {
            // Prior and Next are Page Up and Page Down, Return has the same value as Enter, and
            // Key.System is what WPF reports while Alt is held.
            if (Key.Home == e.Key ||
                Key.Prior == e.Key ||
                Key.Next == e.Key ||
                Key.End == e.Key ||
                Key.OemAuto == e.Key ||
                Key.System == e.Key ||
                Key.LWin == e.Key ||
                Key.RWin == e.Key ||
                Key.Pause == e.Key ||
                Key.Scroll == e.Key ||
                Key.Snapshot == e.Key ||
                Key.NumLock == e.Key ||
                Key.Return == e.Key ||
                Key.Insert == e.Key ||
                Key.Escape == e.Key ||
                Key.ImeNonConvert == e.Key ||
                Key.ImeConvert == e.Key ||
                Key.OemAttn == e.Key ||
                Key.Apps == e.Key
                )
            {
                return true;
            }

            // Everything IsInputControlKey accepts also counts as another key here.
            if (IsInputControlKey(e))
            {
                return true;
            }

            return false;
        }

        public Boolean IsInputInsertrKey(KeyEventArgs e)
        {
            // Insert is also accepted by IsInputOtherKey.
            if (Key.Insert == e.Key)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 入力された値がテキストボックス入力可能なものかチェックする
        /// </summary>
        /// <param name="maxLength">最大文字列長</param>
        public void CheckedInputData(object sender, KeyEventArgs e, int maxLength, bool ena_minus, int? num_dn_period)
        {
            // sender must be a TextBox; any other object makes this cast throw.
            TextBox control = (TextBox)sender;
            Boolean isInvalid = false;
            int? num_up_period = null;

            // Null num_dn_period makes num_up_period null too; maxLength 5 with num_dn_period 2
            // leaves 3 places before the separator.
            num_up_period = maxLength - num_dn_period;

            //入力可能な文字のみキー入力を行わせるようにする
            if (!IsDigit(control, e.Key))
            {
                isInvalid = true;
            }
            else
            {
                String digitCount = control.Text;

                // All three separator keys are handled here; IsDigit has already refused the one
                // that does not match the culture.
                if (e.Key == Key.OemPeriod 
                    || e.Key == Key.OemComma
                    || e.Key == Key.Decimal)
                {
                    //[.]が先頭に入ったら行わせない
                    if (digitCount.Equals(String.Empty))
                    {
                        isInvalid = true;
                    }

                    //[.]を最初に入力した場合は行わせない
                    if (control.SelectionStart == 0)
                    {
                        isInvalid = true;
                    }

                    //[.]を最大文字列長に入力した場合は行わせない
                    int maxLenMark = maxLength;
                    // A leading minus takes one character, so with maxLength 5 the separator may
                    // not go at caret 5 in "12345" but may in "-1234".
                    if (control.Text.Contains("-"))
                    {
                        maxLenMark += 1;
                    }

                    if (maxLenMark <= control.SelectionStart)
                    {
                        isInvalid = true;
                    }

                    //[-]の後に[.]を入力した場合は行わせない
                    if (control.SelectionStart == 1 && control.Text.Contains("-"))
                    {
                        isInvalid = true;
                    }

                    // Refuses a separator that would leave more than num_dn_period characters
                    // after it; with 2, text "1234" refuses caret 1 because 1 < 4 − 2 and allows
                    // caret 2, giving "12.34".
                    if (num_dn_period != null && control.SelectionStart < control.Text.Length - (int)num_dn_period)
                    {
                        isInvalid = true;
                    }

                    if (num_up_period != null)
                    {
                        int? lengthPeriod = num_up_period;
                        if (control.Text.Contains("-"))
                        {
                            lengthPeriod += 1;
                        }
                        // Refuses a separator that would leave more than num_up_period characters
                        // before it, the sign not counted; with 3, text "1234" refuses caret 4.
                        if (control.SelectionStart > lengthPeriod)
                        {
                            isInvalid = true;
                        }
                    }
                }
                else if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
                {
                    //[-]使用不可のものであれば入力不可
                    if (ena_minus == false)
                    {
                        isInvalid = true;
                    }
                    //[-]を先頭以外に入力するとエラー
                    if (control.SelectionStart > 0)
                    {
                        isInvalid = true;
                    }
                }
                else
                {
                    // Digit keys pressed with Shift are dropped at once, and the length check
                    // below is skipped.
                    if((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)))
                    {
                        e.Handled = true;
                        return;
                    }
                    // Digit keys and Enter reach this branch, and IsMaxInput refuses them once the
                    // box is full.
                    if (IsMaxInput(control, maxLength, num_up_period, num_dn_period))
                    {
                        isInvalid = true;
                    }
                }
            }
            // Handled true stops the key from reaching the TextBox; false lets it through.
            if (isInvalid)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        ///最大入力可能な文字列数になっているか
        /// </summary>
        private Boolean IsMaxInput(TextBox box, int maxLen, int? num_up_period, int? num_dn_period)
        {
            Boolean result = false;
            int digitCount = 0;
            // The separator comes from MainWindow.MainInstance, not from the thread culture that
            // IsDigit reads.
            string box_text = MainWindow.MainInstance.NumberDecimalSep;

            int selectLength = box.SelectionLength;
            digitCount = box.Text.Length;
            // Neither the sign nor the separator counts as a digit, and a non-empty selection
            // shrinks by one for each of them.
            if(box.Text.Contains("-"))
            {
                digitCount -= 1;
                if (selectLength != 0)
                {
                    selectLength -= 1;
                }
            }

            if(box.Text.Contains(box_text))
            {
                digitCount -= 1;
                if (selectLength != 0)
                {
                    selectLength -= 1;
                }
            }

            // Full when the digit count has reached maxLen and the selection frees no room; with
            // maxLen 5, "12.345" gives 5 digits and is full, but with two characters selected the
            // selection counts as 1 and 5 − 1 = 4 leaves room.
            if (digitCount >= maxLen && digitCount - selectLength == maxLen)
            {
                result = true;
            }

            // These per-part limits apply only when the text has a separator and both limits are
            // given.
            if (box.Text.Contains(box_text) && num_dn_period != null && num_up_period != null)
            {
                // intdigit is the position just after the separator, and decdigit is the number of
                // characters after it.
                int intdigit = box.Text.IndexOf(box_text) + 1;
                int decdigit = box.Text.Length - intdigit;
                // Number of digits before the separator, sign excluded.
                int intmaxlen = box.Text.Length - decdigit - 1 - (box.Text.Contains("-") ? 1 : 0);

                // A caret at or after intdigit means the key goes into the fractional part; with
                // "12.3", num_dn_period 1 and caret 4, decdigit 1 reaches the limit and the key is
                // refused. With a selection, typing replaces text, so neither part counts as full.
                if (box.SelectionStart >= intdigit)
                {
                    if (decdigit >= num_dn_period && num_dn_period != null && box.SelectionLength == 0)
                    {
                        result = true;
                    }
                }
                else
                {
                    if (intmaxlen >= num_up_period && num_up_period != null && box.SelectionLength == 0)
                    {
                        result = true;
                    }
                }      
            }
            return result;
        }


        /// <summary>
        /// Recognises only objects whose runtime type name is exactly TextBox, Label or
        /// RadioButton; others are left unchanged, and a null brush leaves that color as it was.
        /// </summary>
        public void ChangeColntorlColor(object sender, SolidColorBrush backColor, SolidColorBrush foreColor)
        {
            if (sender.GetType().Name.Equals("TextBox"))
            {
                if (backColor != null)
                {
                    ((TextBox)sender).Background = backColor;
                }
                if (foreColor != null)
                {
                    ((TextBox)sender).Foreground = foreColor;
                }
            }
            else if( sender.GetType().Name.Equals("Label"))
            {
                if (backColor != null)
                {
                    ((Label)sender).Background = backColor;
                }
                if (foreColor != null)
                {
                    ((Label)sender).Foreground = foreColor;
                }
            }
            else if( sender.GetType().Name.Equals("RadioButton"))
            {
                if (backColor != null)
                {
                    ((RadioButton)sender).Background = backColor;
                }
                if (foreColor != null)
                {
                    ((RadioButton)sender).Foreground = foreColor;
                }
            }
           
        }

        /// <summary>
        /// Keys other than OemPeriod, Decimal and OemComma always give false.
        /// </summary>
        private Boolean IsDecimalPoint(string numDecSep, Key inputCode)
        {

            bool result = false;

            //テンキー[.],[,]、キーボード[.]だった場合
            if (Key.OemPeriod == inputCode ||
                Key.Decimal == inputCode ||
                Key.OemComma == inputCode)
            {
                Key sepKey = Key.None;

                //文字列1が文字列2と等しいか判定する

                //フランス語圏[,]だった場合
                if (numDecSep.Equals(","))
                {
                    sepKey = Key.OemComma;
                    if (sepKey.Equals(inputCode))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                //その他言語圏[.]だった場合
                else
                {
                    // For any other separator string, Decimal and OemPeriod count and OemComma
                    // does not.
                    if (inputCode.Equals(Key.Decimal) || inputCode.Equals(Key.OemPeriod))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            else
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Reads the current thread culture, so the separator reflects any earlier
        /// SetNumberDecimalSeparator or ChangeCurrentCulture on this thread.
        /// </summary>
        public void GetCurrentCultureInfo(out string cultureName, out string numDecSep, out string displayName)
        {
            CultureInfo currentCultureName = Thread.CurrentThread.CurrentCulture;
            cultureName = currentCultureName.Name;

            NumberFormatInfo n = currentCultureName.NumberFormat;

            numDecSep = n.NumberDecimalSeparator;
            displayName = currentCultureName.DisplayName;
        }
    }
}
