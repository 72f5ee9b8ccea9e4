/*
 * Holds one row of the measurement data list as string properties and notifies bound views
 * whenever any of them is assigned. Each property setter stores the value in its private backing
 * field, then calls OnPropertyChanged with a fixed name, which raises PropertyChanged only when a
 * handler is attached. Separately, a static name array and a private enum declared in the same
 * order let GetOutputItemList pick column names by enum member rather than by a bare index number.
 * No value is parsed or checked here: every field is a string, and any field not yet assigned
 * stays null.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Peaks_LightColorApplication.Model
{
    /// <summary>
    /// 測定データ一覧で使用する測定データクラス
    /// </summary>
    public class DataListItem : INotifyPropertyChanged
    {
        /// <summary>
        /// 測定データ一覧で使用する項目名称名
        /// </summary>
        private static string[] dataListItemName =
        {
            "MeasurementDate",
            "X",
            "Y",
            "Z",
            "DarkX",
            "DarkY",
            "DarkZ",
            "CountX",
            "CountY",
            "CountZ",
            "RangeX",
            "RangeY",
            "RangeZ",
            "Ad",
            "DisplayColor",
            "DisplayMode",
            "DisplayValue1",
            "DisplayValue2",
            "DisplayValue3",
            "AutoManual",
            "ManualTime",
            "SyncMeasurement",
            "SyncFreq",
            "Closeup",
            "Converter",
            "CalibCh",
            "CalibColorMode",
            "CalibValue1",
            "CalibValue2",
            "CalibValue3",
            "CalibX",
            "CalibY",
            "CalibZ",
            "CalibX1coff",
            "CalibX2coff",
            "CalibX3coff",
            "CalibY1coff",
            "CalibY2coff",
            "CalibY3coff",
            "CalibY4coff",
            "CalibZ1coff",
            "CalibZ2coff",
            "CalibZ3coff",
            "TargetCh",
            "TargetColorMode",
            "TargetValue1",
            "TargetValue2",
            "TargetValue3",
            "TargetX",
            "TargetY",
            "TargetZ"
        };

        /// <summary>
        /// 測定データ一覧で使用する項目名
        /// </summary>
        private enum ItemListName
        {
            /// <summary>
            /// Each member's implicit value starts at 0 for MeasurementDate and rises by one, and
            /// GetOutputItemList casts it to int to index dataListItemName. The members must
            /// therefore stay in the same order as the array entries, because inserting one here
            /// without the matching array entry shifts every later lookup. For example, DarkX is 4
            /// and reads dataListItemName[4], which is "DarkX".
            /// </summary>
            MeasurementDate,
            X,
            Y,
            Z,
            DarkX,
            DarkY,
            DarkZ,
            CountX,
            CountY,
            CountZ,
            RangeX,
            RangeY,
            RangeZ,
            Ad,
            DisplayColor,
            DisplayMode,
            DisplayValue1,
            DisplayValue2,
            DisplayValue3,
            AutoManual,
            ManualTime,
            SyncMeasurement,
            SyncFreq,
            Closeup,
            Converter,
            /// <summary>
            /// CalibCh has the value 25, the highest index GetOutputItemList reads, so the array
            /// needs at least 26 entries for that method to run without an
            /// IndexOutOfRangeException.
            /// </summary>
            CalibCh,
            CalibColorMode,
            CalibValue1,
            CalibValue2,
            CalibValue3,
            CalibX,
            CalibY,
            CalibZ,
            CalibX1coff,
            CalibX2coff,
            CalibX3coff,
            CalibY1coff,
            CalibY2coff,
            CalibY3coff,
            CalibY4coff,
            CalibZ1coff,
            CalibZ2coff,
            CalibZ3coff,
            TargetCh,
            TargetColorMode,
            TargetValue1,
            TargetValue2,
            TargetValue3,
            TargetX,
            TargetY,
            /// <summary>
            /// TargetZ is 50, the last of 51 members, which lines up with the 51 entries in
            /// dataListItemName.
            /// </summary>
            TargetZ
        };

        /// <summary>
        /// These are the backing fields for the public properties below. Within this class each one
        /// is assigned only in its property's setter, so every change goes through
        /// OnPropertyChanged.
        /// </summary>
        private string dateData;
        private string instrumentName;
        private string serialNumber;
        private string dataCheck;
        private string lv;
        private string sx;
        private string sy;
        private string su;
        private string sv;
        private string tcp;
        private string duv;
        /// <summary>
        /// lx, ly and lz back the properties X, Y and Z. Several other fields also differ in name
        /// from their properties: su and sv back U0x0027 and V0x0027, tcp backs TcpJIS, and rd
        /// backs Ramdad.
        /// </summary>
        private string lx;
        private string ly;
        private string lz;
        private string rd;
        private string pe;
        private string targetCh;
        private string calibCh;
        private string peakvalley;
        private string ccf;
        /// <summary>
        /// manualTime backs the MeasurementTime property, and closeup backs CloseupLens, so the
        /// field and property names do not match for these two.
        /// </summary>
        private string manualTime;
        private string measurementMode;
        private string closeup;
        private string colorSpace;
        private string chromadigit;
        private string displayType;
        private string saveMeas;
        private string measureBottun;
        private string luminanceUnit;
        private string autoPowerOff;
        private string brightness;
        private string dateFormat;
        private string language;
        private string calibrationAlert;
        /// <summary>
        /// rc is declared last, but it backs Ramdac, which sits between Ramdad and Pe among the
        /// properties below.
        /// </summary>
        private string rc;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public DataListItem()
        {
        }

        /// <summary>
        /// プロパティ変更時に呼び出されるハンドラー イベントです。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region プロパティ

        /// <summary>
        /// 測定データ名を取得、設定します。
        /// </summary>
        public string DataName { get; set; }

        #region 測定データ一覧で使用されるプロパティ

        /// <summary>
        /// 測定日時を取得、設定します。
        /// </summary>
        public string MeasurementDate
        {
            // Returns the stored string unchanged, with no formatting or conversion, so the value
            // is null until it is first set.
            get { return dateData; }
            set
            {
                // The value is stored before the event is raised, so a handler that reads
                // MeasurementDate during the notification already sees the new value. The event
                // fires on every assignment, including when the same value is set again.
                dateData = value;
                // The string passed must equal the property name, because listeners that match on
                // property names, such as data bindings, use it to decide what to refresh.
                OnPropertyChanged("MeasurementDate");
            }
        }

        /// <summary>
        /// 測定機器名を取得、設定します。
        /// </summary>
        public string InstrumentName
        {
            get { return instrumentName; }
            set
            {
                instrumentName = value;
                OnPropertyChanged("InstrumentName");
            }
        }

        /// <summary>
        /// 測定機器のSerialNumberを取得、設定します。
        /// </summary>
        public string SerialNumber
        {
            get { return serialNumber; }
            set
            {
                serialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }

        /// <summary>
        /// 傾向分析にチェックされているかどうかを取得、設定します。
        /// </summary>
        public string DataCheck
        {
            // DataCheck is a string rather than a bool, so whatever text a caller stores is passed
            // on to listeners unchanged.
            get { return dataCheck; }
            set
            {
                dataCheck = value;
                OnPropertyChanged("DataCheck");
            }
        }

        /// <summary>
        /// マニュアル積分時間を取得、設定します。
        /// </summary>
        public string MeasurementTime
        {
            get { return manualTime; }
            set
            {
                manualTime = value;
                // The notification uses the public property name MeasurementTime, not the field
                // name manualTime, since listeners match on the property.
                OnPropertyChanged("MeasurementTime");
            }
        }

        /// <summary>
        /// 入力チャンネルを取得、設定します。
        /// </summary>
        public string TargetCh
        {
            get { return targetCh; }
            set
            {
                targetCh = value;
                OnPropertyChanged("TargetCh");
            }
        }

        /// <summary>
        /// 出力チャンネルを取得、設定します。
        /// </summary>
        public string CalibCh
        {
            get { return calibCh; }
            set
            {
                calibCh = value;
                OnPropertyChanged("CalibCh");
            }
        }

        /// <summary>
        /// 平滑化を取得、設定します。
        /// </summary>
        public string PeakValley
        {
            get { return peakvalley; }
            set
            {
                peakvalley = value;
                OnPropertyChanged("PeakValley");
            }
        }

        /// <summary>
        /// CCFを取得、設定します。
        /// </summary>
        public string CCF
        {
            get { return ccf; }
            set
            {
                ccf = value;
                OnPropertyChanged("CCF");
            }
        }

        /// <summary>
        /// 測定モードを取得、設定します。
        /// </summary>
        public string MeasurementMode
        {
            get { return measurementMode; }
            set
            {
                measurementMode = value;
                OnPropertyChanged("MeasurementMode");
            }
        }

        /// <summary>
        /// クローズアップレンズ使用時を取得、設定します。
        /// </summary>
        public string CloseupLens
        {
            get { return closeup; }
            set
            {
                closeup = value;
                // Notifies under the property name CloseupLens rather than the backing field name
                // closeup.
                OnPropertyChanged("CloseupLens");
            }
        }

        /// <summary>
        /// 表色空間を取得、設定します。
        /// </summary>
        public string ColorSpace
        {
            get { return colorSpace; }
            set
            {
                colorSpace = value;
                OnPropertyChanged("ColorSpace");
            }
        }

        /// <summary>
        /// 色度小数点桁数を取得、設定します。
        /// </summary>
        public string ChromaDigit
        {
            get { return chromadigit; }
            set
            {
                chromadigit = value;
                OnPropertyChanged("ChromaDigit");
            }
        }

        /// <summary>
        /// 表示色を取得、設定します。
        /// </summary>
        public string DisplayType
        {
            get { return displayType; }
            set
            {
                displayType = value;
                OnPropertyChanged("DisplayType");
            }
        }

        /// <summary>
        /// データ保存モードを取得、設定します。
        /// </summary>
        public string SaveMeas
        {
            get { return saveMeas; }
            set
            {
                saveMeas = value;
                OnPropertyChanged("SaveMeas");
            }
        }

        /// <summary>
        /// 測定ボタンを取得、設定します。
        /// </summary>
        public string MeasureBottun
        {
            get { return measureBottun; }
            set
            {
                measureBottun = value;
                OnPropertyChanged("MeasureBottun");
            }
        }

        /// <summary>
        /// 輝度単位を取得、設定します。
        /// </summary>
        public string LuminanceUnit
        {
            get { return luminanceUnit; }
            set
            {
                luminanceUnit = value;
                OnPropertyChanged("LuminanceUnit");
            }
        }

        /// <summary>
        /// 自動電源OFFを取得、設定します。
        /// </summary>
        public string AutoPowerOff
        {
            get { return autoPowerOff; }
            set
            {
                autoPowerOff = value;
                OnPropertyChanged("AutoPowerOff");
            }
        }

        /// <summary>
        /// 画面の明るさを取得、設定します。
        /// </summary>
        public string Brightness
        {
            get { return brightness; }
            set
            {
                brightness = value;
                OnPropertyChanged("Brightness");
            }
        }

        /// <summary>
        /// 日時表示を取得、設定します。
        /// </summary>
        public string DateFormat
        {
            get { return dateFormat; }
            set
            {
                dateFormat = value;
                OnPropertyChanged("DateFormat");
            }
        }

        /// <summary>
        /// 表示言語を取得、設定します。
        /// </summary>
        public string Language
        {
            get { return language; }
            set
            {
                language = value;
                OnPropertyChanged("Language");
            }
        }

        /// <summary>
        /// 校正アラートを取得、設定します。
        /// </summary>
        public string CalibrationAlert
        {
            get { return calibrationAlert; }
            set
            {
                calibrationAlert = value;
                OnPropertyChanged("CalibrationAlert");
            }
        }

        /// <summary>
        /// 軸上光度[cd]を取得、設定します。
        /// </summary>
        public string Lv
        {
            // Measured values such as Lv, Sx and Sy are kept as text, so any numeric parsing or
            // display formatting happens outside this class.
            get { return lv; }
            set
            {
                lv = value;
                OnPropertyChanged("Lv");
            }
        }

        /// <summary>
        /// x[-]を取得、設定します。
        /// </summary>
        public string Sx
        {
            get { return sx; }
            set
            {
                sx = value;
                OnPropertyChanged("Sx");
            }
        }

        /// <summary>
        /// y[-]を取得、設定します。
        /// </summary>
        public string Sy
        {
            get { return sy; }
            set
            {
                sy = value;
                OnPropertyChanged("Sy");
            }
        }

        /// <summary>
        /// u'を取得、設定します。
        /// </summary>
        public string U0x0027
        {
            get { return su; }
            set
            {
                su = value;
                // The notification string is the property name exactly as declared, U0x0027, so a
                // binding to this property refreshes when the value changes.
                OnPropertyChanged("U0x0027");
            }
        }

        /// <summary>
        /// v'を取得、設定します。
        /// </summary>
        public string V0x0027
        {
            get { return sv; }
            set
            {
                sv = value;
                OnPropertyChanged("V0x0027");
            }
        }

        /// <summary>
        /// Tcp[K]を取得、設定します。
        /// </summary>
        public string TcpJIS
        {
            get { return tcp; }
            set
            {
                tcp = value;
                OnPropertyChanged("TcpJIS");
            }
        }

        /// <summary>
        /// Duv[-]を取得、設定します。
        /// </summary>
        public string Duv
        {
            get { return duv; }
            set
            {
                duv = value;
                OnPropertyChanged("Duv");
            }
        }

        /// <summary>
        /// X[cd]を取得、設定します。
        /// </summary>
        public string X
        {
            // The getters for X, Y and Z read lx, ly and lz. The single-letter property names are
            // also the names raised in their change notifications.
            get { return lx; }
            set
            {
                lx = value;
                OnPropertyChanged("X");
            }
        }

        /// <summary>
        /// Y[cd]を取得、設定します。
        /// </summary>
        public string Y
        {
            get { return ly; }
            set
            {
                ly = value;
                OnPropertyChanged("Y");
            }
        }

        /// <summary>
        /// Z[cd]を取得、設定します。
        /// </summary>
        public string Z
        {
            get { return lz; }
            set
            {
                lz = value;
                OnPropertyChanged("Z");
            }
        }

        /// <summary>
        /// λd[nm]を取得、設定します。
        /// </summary>
        public string Ramdad
        {
            // Ramdad reads rd. It is kept separate from Ramdac, whose field rc is declared at the
            // end of the field list.
            get { return rd; }
            set
            {
                rd = value;
                OnPropertyChanged("Ramdad");
            }
        }

        /// <summary>
        /// λc[nm]を取得、設定します。
        /// </summary>
        public string Ramdac
        {
            get { return rc; }
            set
            {
                rc = value;
                // Raises "Ramdac" after storing into rc. The order of the properties here is
                // independent of the order of the fields above.
                OnPropertyChanged("Ramdac");
            }
        }
        /// <summary>
        /// 刺激純度[-]を取得、設定します。
        /// </summary>
        public string Pe
        {
            // Pe is the last property in this group. Like every other property, it raises its own
            // name after storing the value.
            get { return pe; }
            set
            {
                pe = value;
                OnPropertyChanged("Pe");
            }
        }

        #endregion

        #endregion

        #region プライベートプロパティ

        /// <summary>
        /// 測定データ一覧で使用するプロパティ一式を取得します。
        /// </summary>
        /// <returns>プロパティ一式</returns>
        public List<string> GetOutputItemList()
        {
            // A new list is built on each call. It holds the literal "DataName" first, then 11
            // names looked up from dataListItemName by enum value, for 12 entries in total. For
            // example, ItemListName.AutoManual is 19, and dataListItemName[19] is "AutoManual".
            // Because a fresh list is returned each time, callers can add or remove entries
            // without affecting later calls.
            return new List<string>
            {
                "DataName",
                dataListItemName[(int) ItemListName.MeasurementDate],
                dataListItemName[(int) ItemListName.DarkX],
                dataListItemName[(int) ItemListName.DarkY],
                dataListItemName[(int) ItemListName.DarkZ],
                dataListItemName[(int) ItemListName.AutoManual],
                dataListItemName[(int) ItemListName.ManualTime],
                dataListItemName[(int) ItemListName.SyncMeasurement],
                dataListItemName[(int) ItemListName.SyncFreq],
                dataListItemName[(int) ItemListName.Closeup],
                dataListItemName[(int) ItemListName.Converter],
                dataListItemName[(int) ItemListName.CalibCh]
            };
        }

        /// <summary>
        /// 必要に応じて測定データ一覧プロパティを変更した旨を識別させます。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the call is skipped, so setting a property
            // on an unbound item only stores the value. The sender passed is this item, so one
            // handler can serve many rows and tell them apart by the sender.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
