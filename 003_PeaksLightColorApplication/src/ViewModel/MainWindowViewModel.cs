/*
 * Holds the translated captions and messages the main window binds to, as string properties whose
 * setters raise PropertyChanged through OnNotifyPropertyChanged. On construction the shared
 * TranslationManager is set to en-US, and Deserialize pulls a translated string from it for most
 * of these properties, clears the five menu lists and refills FileList. Languageload switches
 * language later. It maps the string LanguageIndex to a culture, sets that culture on the same
 * shared TranslationManager and runs Deserialize again, so every bound caption changes in one
 * pass. The culture has to be set before Deserialize runs. A few properties, such as the colour
 * strings, Text and the Label and Button captions, are never filled here and stay null until
 * something else assigns them.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using Selretec.Translation;
using Peaks_LightColorApplication;
using Peaks_LightColorApplication.Model;

namespace Peaks_LightColorApplication.ViewModel
{
    /// <summary>
    /// Serves as the binding source for the window. The view learns of changes only through the
    /// PropertyChanged event declared below, and every setter except the one for Menuitems reports
    /// its own property name through OnNotifyPropertyChanged.
    /// </summary>
    public class MainWindowViewModel : INotifyPropertyChanged
    {
        #region 作成コード
        #region プロパティどうじ開発用
        #region 変数 
        #region メニューバー          
        /// <summary>
        /// Backing fields for the menu-bar captions. Deserialize assigns none of these seven
        /// fields, so they start as null and stay null unless their setters are called from outside
        /// this class.
        /// </summary>
        private string labeltheme;
        private string labelname;
        private string labelgender;
        private string labeldob;
        private string languagelabel;
        private string buttonsave;
        /// <summary>
        /// buttoncancel is separate from cancel and parametercancel. Only the latter two receive
        /// translated text from Deserialize.
        /// </summary>
        private string buttoncancel;
        #endregion
        #region 疑似メズメント画面           
        /// <summary>
        /// Backing fields for the measurement-screen captions. Most of them are overwritten by
        /// Deserialize on every language load, but text and the three colour fields further down
        /// are never written there.
        /// </summary>
        private string text;        
        private string instrumentTag;
        private string serialNotag;
        private string version;
        private string firmversion;
        private string measure;
        private string sample;         
        private string peakValley;
        private string meastime;
        private string meastimesec;
        private string target;
        private string calibch;
        private string measlist;
        private string clear;
        private string dataread;
        private string csvsave;
        private string setting;
        private string measurement;
        private string trendgraph;
        private string intervaltimes;
        private string intervalsec;
        private string ccfonoff;
        private string ccfval;
        /// <summary>
        /// These three colour fields are held as plain strings, so a binding target receives text
        /// rather than a colour object. Deserialize leaves all three untouched.
        /// </summary>
        private string measureiconcolor;
        private string measurebordercolor;
        private string mesbtncolor;
        private string stop;
        private string cancel;       
        private string measbtn;


        /// <summary>
        /// off and on receive text from the upper-case translation keys OFF and ON, not from keys
        /// spelled like their properties.
        /// </summary>
        private string off;
        private string on;

        private string none;

        /// <summary>
        /// no backs a caption string that Deserialize fills from key No. It holds translated text,
        /// not a number.
        /// </summary>
        private string no;
        #region ボタン表示
        /// <summary>
        /// Captions for the mode and acquisition buttons. Deserialize refills each one from a key
        /// spelled exactly like its property name.
        /// </summary>
        private string absolute;
        private string difference;
        private string ratio;
        private string oneshot;
        private string continious;
        private string interval;
        private string trigger;
        private string datano;
        private string targetforgraph;
        #endregion
        #endregion
        #region 歯車(PrepareMeasurement View)
        #region 歯車のボタン
        /// <summary>
        /// Captions for the settings view. Each key is a string literal inside Deserialize, so
        /// renaming a property does not change which translation it receives.
        /// </summary>
        private string basicSetting;
        private string measurementtime;
        private string sec;
        private string usercalibrationch;
        private string readfromfile;
        private string writetofile;        
        private string apply;
        #endregion
        #region 基本設定
        /// <summary>
        /// Basic-settings captions, all refilled by Deserialize. The Measument spelling is used
        /// consistently in the field, the property, the notification name and the key literal.
        /// </summary>
        private string measumentcondition;
        private string measurementmode;
        private string measurementmodehz;
        private string closeuplens;
        private string convertorlens;
        private string colormode;       
        private string selectcolormode;
        private string figure;
        private string displaytype;
        private string dataAcquisition;
        private string measurementbutton;
        private string standard;
        private string toggle;           
        private string luminanceunit;
        private string autopoweroff;
        private string brightness;
        private string dateformat;
        private string dateandtime;
        private string language;       
        private string periodicalCalibration;
        private string backlightcontrol;
        private string colorspace;
        private string meascond;
        private string setcurrentdatetime;
        private string dataattribute;
        /// <summary>
        /// Backs the translated SelectedItems caption. It is distinct from selecteditems further
        /// down, which backs Selecteditems, the stored selection that Deserialize never touches.
        /// </summary>
        private string selecteditem;
        private string autonaming;
        private string format;
        private string languagesetting;

        /// <summary>
        /// Captions for list-ordering controls. This class holds only their text and has no
        /// ordering logic.
        /// </summary>
        private string top;
        private string up;
        private string down;
        private string bottom;
        private string removeall;

        /// <summary>
        /// Option-page and calibration captions. setValue and returnValue back the properties Set
        /// and Return.
        /// </summary>
        private string option;
        private string instrumentsetting;
        private string displaycondition;
        private string targetsetting;
        private string usercalibration;
        private string information;
        private string readfrominstrument;
        private string entereddata;
        private string setValue;
        private string typeofcalibration;
        private string calibrate;
        private string singlepoint;
        private string valuebeforecorrection;
        private string valueaftercorrection;
        private string white;
        private string red;
        private string green;
        private string blue;
        private string aboutapplication;

        /// <summary>
        /// Captions for the data-retrieval dialog, filled from the keys DataNumber, EscapeMes and
        /// Return.
        /// </summary>
        private string datanumber;
        private string escapemes;
        private string returnValue;

        /// <summary>
        /// Graph-axis captions for the display-condition page. Only their label text is held here;
        /// no axis values are stored in this class.
        /// </summary>
        private string scale;
        private string auto;
        private string minimum;
        private string maximum;
        private string majorunit;
        private string minorunitcount;
        private string numberofdecimal;
        #endregion
        #region データの修正
        /// <summary>
        /// Data-edit captions. copyValue and itemValue back the properties Copy and Item, and
        /// datetime backs a string property named DateTime.
        /// </summary>
        private string copyValue;
        private string itemValue;
        private string property;
        private string delete;
        private string datetime;
        private string dataname;              
        private string measurementdate;
        private string instrumentname;
        private string serialnumber;
        private string datacheck;
        #endregion
        #endregion
        #region 疑似 Parts
        #region ※ポップアップ Parts
      
        /// <summary>
        /// Popup message fragments, each fetched separately. The properties PeriodicalCalib1,
        /// PeriodicalCalib2, PeriodicalCalib31 and PeriodicalCalib32 read keys with exactly those
        /// names.
        /// </summary>
        private string periodicalCalib1;
        private string periodicalCalib2;
        private string periodicalCalib31;
        private string periodicalCalib32;

        /// <summary>
        /// These two fields are filled from the keys MessageDisconnect1 and MessageDisconnect2,
        /// which differ from their property names DisConnectMes1 and DisConnectMes2. Searching the
        /// translation entries by property name will not find them.
        /// </summary>
        private string disConnectMes1;
        private string disConnectMes2;

        /// <summary>
        /// Status messages. messageDisconnect is filled from key MessageDisconnect, an entry
        /// separate from the two numbered disconnect keys above.
        /// </summary>
        private string messageinitialize;
        private string messageConnect;
        private string messageDisconnect;
        private string messageTargetLoad;
        private string messageUserCalibrationLoad;
        private string messageMesurementInstrument;

        /// <summary>
        /// Caption for the parameter-cancel popup, filled from key ParameterCancel and independent
        /// of cancel and buttoncancel.
        /// </summary>
        private string parameterCancel;
        #endregion
        #region Option Parts
        /// <summary>
        /// serialno backs SerialNo, which is filled from key SerialNo. It is separate from
        /// serialnumber (key SerialNumber) and serialNotag (key SerialNoTag), so these are three
        /// different captions.
        /// </summary>
        private string serialno;
        /// <summary>
        /// Three captions filled from the keys Brightness5, Brightness3 and Brightness1. They are
        /// separate from the brightness field, which has its own key, Brightness.
        /// </summary>
        private string brightness5;
        private string brightness3;
        private string brightness1;
        #endregion
        #region DataCheck Parts
        /// <summary>
        /// Warning text from key AlreadyRunning. This class holds only the text and runs no check
        /// of its own.
        /// </summary>
        private string alreadyrunning;
        #endregion
        #region ポップアップ AboutApplication
        /// <summary>
        /// Captions for the error display, filled from the keys ErrorWarningMessage and ErrorCode.
        /// errorcode therefore holds translated text, not a numeric code.
        /// </summary>
        private string errorwarningmessage;
        private string errorcode;
        #endregion  
        #endregion
        #endregion
        #region 初期化 
        /// <summary>
        /// Sets the shared translation culture to en-US before calling Deserialize, so the first
        /// fill of the captions reads en-US text. TranslationManager.Instance is static shared
        /// state, so constructing another view model also switches every other reader of that
        /// instance back to en-US.
        /// </summary>
        public MainWindowViewModel()
        {
            TranslationManager.Instance.CurrentLanguage = new CultureInfo("en-US");
            // Deserialize runs inside the constructor, before any view can have subscribed.
            // PropertyChanged is still null at that point, so the null test in
            // OnNotifyPropertyChanged turns those notifications into no-ops.
            Deserialize();
        }

        /// <summary>
        /// Raised once for each property assignment that goes through a setter. No event is raised
        /// when Menuitems is replaced.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion                

        /// <summary>
        /// Created with the instance, so Menuitems is not null at startup. Its setter replaces it
        /// without raising PropertyChanged.
        /// </summary>
        private Menuitems menuitems = new Menuitems();
        /// <summary>
        /// Each list starts as an empty collection, so the Clear and Add calls in Languageload and
        /// Deserialize do not meet null at startup. Languageload clears comboitems, but nothing in
        /// this class fills it.
        /// </summary>
        private ObservableCollection<String> comboitems = new ObservableCollection<string>();       
        private ObservableCollection<String> languageitems = new ObservableCollection<string>();       
        /// <summary>
        /// Of the five menu lists, only filelist is refilled by Deserialize. viewlist,
        /// instrumentlist, toollist and helplist are cleared there and left empty.
        /// </summary>
        private ObservableCollection<String> filelist = new ObservableCollection<string>();
        private ObservableCollection<String> viewlist = new ObservableCollection<string>();
        private ObservableCollection<String> instrumentlist = new ObservableCollection<string>();
        private ObservableCollection<String> toollist = new ObservableCollection<string>();
        private ObservableCollection<String> helplist = new ObservableCollection<string>();
        /// <summary>
        /// These two start as empty strings, not null. An empty LanguageIndex matches none of the
        /// cases in Languageload, so calling Languageload before an index is chosen only clears
        /// Comboitems.
        /// </summary>
        private string selecteditems = string.Empty;       
        private string languageindex = string.Empty;
        /// <summary>
        /// Unlike the other properties, this setter raises no PropertyChanged. A binding to
        /// Menuitems keeps showing the old object after it is replaced.
        /// </summary>
        public Menuitems Menuitems
        {
            get { return this.menuitems; }
            set { this.menuitems = value; }
        }
        #region プロパティ(統合後に削除) 
        #region コンボボックス
        /// <summary>
        /// Replacing the whole collection raises PropertyChanged so bindings move to the new
        /// instance. Clear or Add on the existing instance is reported through the
        /// ObservableCollection's own CollectionChanged event instead.
        /// </summary>
        public ObservableCollection<String> Comboitems
        {
            get { return this.comboitems; }
            set
            {
                this.comboitems = value;
                this.OnNotifyPropertyChanged("Comboitems");
            }
        }
        /// <summary>
        /// The property name is singular while its field is plural. Bindings must use Languageitem,
        /// which is also the name passed to OnNotifyPropertyChanged.
        /// </summary>
        public ObservableCollection<String> Languageitem
        {
            get { return this.languageitems; }
            set
            {
                this.languageitems = value;
                this.OnNotifyPropertyChanged("Languageitem");
            }
        }
        #endregion
        #region メニューバー
        /// <summary>
        /// Deserialize clears and refills this same instance in place. A bound view therefore sees
        /// one Clear and thirteen Adds as collection changes, not a property change.
        /// </summary>
        public ObservableCollection<String> FileList
        {
            get { return this.filelist; }
            set
            {
                this.filelist = value;
                this.OnNotifyPropertyChanged("FileList");
            }
        }
        /// <summary>
        /// Emptied by every Deserialize call and never refilled in this class, so items added by
        /// other code are lost at each language change.
        /// </summary>
        public ObservableCollection<String> ViewList
        {
            get { return this.viewlist; }
            set
            {
                this.viewlist = value;
                this.OnNotifyPropertyChanged("ViewList");
            }
        }
        /// <summary>
        /// Follows the same lifecycle as ViewList: cleared on every language load and never filled
        /// by this class.
        /// </summary>
        public ObservableCollection<String> InstrumentList
        {
            get { return this.instrumentlist; }
            set
            {
                this.instrumentlist = value;
                this.OnNotifyPropertyChanged("InstrumentList");
            }
        }
     
        /// <summary>
        /// Cleared together with the other menu lists at the start of Deserialize. Anything a
        /// caller adds lasts only until Deserialize next runs.
        /// </summary>
        public ObservableCollection<String> ToolList
        {
            get { return this.toollist; }
            set
            {
                this.toollist = value;
                this.OnNotifyPropertyChanged("ToolList");
            }
        }       
        /// <summary>
        /// Like ToolList, this list is only cleared here; nothing in this class adds to it.
        /// </summary>
        public ObservableCollection<String> HelpList
        {
            get { return this.helplist; }
            set
            {
                this.helplist = value;
                this.OnNotifyPropertyChanged("HelpList");
            }
        }
        //言語
        public string Selecteditems
        {
            // Selecteditems differs from SelectedItems only by the case of one letter. This one is
            // a stored selection that Deserialize never touches, while SelectedItems holds a
            // translated caption.
            get { return this.selecteditems; }
            set
            {
                this.selecteditems = value;
                this.OnNotifyPropertyChanged("Selecteditems");
            }
        }
        /// <summary>
        /// The index is held as a string. Languageload compares it by exact text against "0"
        /// through "7", so "1" selects ja-JP while " 1" or "01" changes nothing.
        /// </summary>
        public string LanguageIndex
        {
            get { return this.languageindex; }
            set
            {
                this.languageindex = value;
                this.OnNotifyPropertyChanged("LanguageIndex");
            }
        }
        #endregion
        #region メニューバー
        /// <summary>
        /// LabelTheme through ButtonCancel are plain notifying properties that Deserialize never
        /// assigns, so their values are null until they are set.
        /// </summary>
        public string LabelTheme
        {
            get { return this.labeltheme; }
            set
            {
                this.labeltheme = value;
                this.OnNotifyPropertyChanged("LabelTheme");
            }
        }
        public string LabelName
        {
            get { return this.labelname; }
            set
            {
                this.labelname = value;
                this.OnNotifyPropertyChanged("LabelName");
            }
        }
        public string LabelGender
        {
            get { return this.labelgender; }
            set
            {
                this.labelgender = value;
                this.OnNotifyPropertyChanged("LabelGender");
            }
        }
        public string Labeldob
        {
            get { return this.labeldob; }
            set
            {
                this.labeldob = value;
                this.OnNotifyPropertyChanged("Labeldob");
            }
        }
        public string Languagelabel
        {
            get { return this.languagelabel; }
            set
            {
                this.languagelabel = value;
                this.OnNotifyPropertyChanged("Languagelabel");
            }
        }
        /// <summary>
        /// ButtonSave and ButtonCancel have no translation key in Deserialize. The Cancel property,
        /// by contrast, does receive translated text.
        /// </summary>
        public string ButtonSave
        {
            get { return this.buttonsave; }
            set
            {
                this.buttonsave = value;
                this.OnNotifyPropertyChanged("ButtonSave");
            }
        }
        public string ButtonCancel
        {
            get { return this.buttoncancel; }
            set
            {
                this.buttoncancel = value;
                this.OnNotifyPropertyChanged("ButtonCancel");
            }
        }

        #endregion
        #region 疑似メズメント画面
        /// <summary>
        /// Never assigned in this class, unlike most of its neighbours, which Deserialize fills.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            set
            {
                this.text = value;
                this.OnNotifyPropertyChanged("Text");
            }
        }      
        /// <summary>
        /// Filled from key InstrumentTag. It is the first property Deserialize assigns, so its
        /// notification is the first property change on each language load.
        /// </summary>
        public string InstrumentTag
        {
            get { return this.instrumentTag; }
            set
            {
                this.instrumentTag = value;
                this.OnNotifyPropertyChanged("InstrumentTag");
            }
        }
        /// <summary>
        /// Key SerialNoTag is translated twice in each Deserialize call: once for this property and
        /// once for the first FileList entry.
        /// </summary>
        public string SerialNoTag
        {
            get { return this.serialNotag; }
            set
            {
                this.serialNotag = value;
                this.OnNotifyPropertyChanged("SerialNoTag");
            }
        }        
        /// <summary>
        /// Deserialize overwrites this with translated text. Any value assigned elsewhere is
        /// replaced at the next language load.
        /// </summary>
        public string Version
        {
            get { return this.version; }
            set
            {
                this.version = value;
                this.OnNotifyPropertyChanged("Version");
            }
        }
        /// <summary>
        /// Like Version, this is refilled from a key on each Deserialize call, here key
        /// FirmVersion.
        /// </summary>
        public string FirmVersion
        {
            get { return this.firmversion; }
            set
            {
                this.firmversion = value;
                this.OnNotifyPropertyChanged("FirmVersion");
            }
        }
        /// <summary>
        /// Measure, Measurement and MeasBtn are three separate captions with their own keys
        /// Measure, Measurement and MeasBtn.
        /// </summary>
        public string Measure
        {
            get { return this.measure; }
            set
            {
                this.measure = value;
                this.OnNotifyPropertyChanged("Measure");
            }
        }
        /// <summary>
        /// Key Sample also supplies the third FileList entry, which is translated in a separate
        /// call.
        /// </summary>
        public string Sample
        {
            get { return this.sample; }
            set
            {
                this.sample = value;
                this.OnNotifyPropertyChanged("Sample");
            }
        }
        /// <summary>
        /// Key PeakValley also supplies the fourth FileList entry.
        /// </summary>
        public string PeakValley
        {
            get { return this.peakValley; }
            set
            {
                this.peakValley = value;
                this.OnNotifyPropertyChanged("PeakValley");
            }
        }
        /// <summary>
        /// Meastime and MeastimeSec come from separate keys, so the time label and its unit text
        /// are independent captions. Key Meastime also supplies the fifth FileList entry.
        /// </summary>
        public string Meastime
        {
            get { return this.meastime; }
            set
            {
                this.meastime = value;
                this.OnNotifyPropertyChanged("Meastime");
            }
        }
        public string MeastimeSec
        {
            get { return this.meastimesec; }
            set
            {
                this.meastimesec = value;
                this.OnNotifyPropertyChanged("MeastimeSec");
            }
        }
        /// <summary>
        /// Key Target feeds this caption and the sixth FileList entry. TargetforGraph and
        /// TargetSetting use keys of their own.
        /// </summary>
        public string Target
        {
            get { return this.target; }
            set
            {
                this.target = value;
                this.OnNotifyPropertyChanged("Target");
            }
        }
        /// <summary>
        /// Distinct from UsercalibrationCH, which is filled from key UsercalibrationCH. Key CalibCH
        /// also supplies the seventh FileList entry.
        /// </summary>
        public string CalibCH
        {
            get { return this.calibch; }
            set
            {
                this.calibch = value;
                this.OnNotifyPropertyChanged("CalibCH");
            }
        }
        /// <summary>
        /// Key MeasList also supplies the eighth FileList entry.
        /// </summary>
        public string MeasList
        {
            get { return this.measlist; }
            set
            {
                this.measlist = value;
                this.OnNotifyPropertyChanged("MeasList");
            }
        }
        /// <summary>
        /// The property named Clear is a caption string. Calls such as FileList.Clear() reach the
        /// collection's method, not this property.
        /// </summary>
        public string Clear
        {
            get { return this.clear; }
            set
            {
                this.clear = value;
                this.OnNotifyPropertyChanged("Clear");
            }
        }
        /// <summary>
        /// Key Dataread also supplies the tenth FileList entry.
        /// </summary>
        public string Dataread
        {
            get { return this.dataread; }
            set
            {
                this.dataread = value;
                this.OnNotifyPropertyChanged("Dataread");
            }
        }
        /// <summary>
        /// Holds only the caption; this class writes no CSV. Key CsvSave also supplies the eleventh
        /// FileList entry.
        /// </summary>
        public string CsvSave
        {
            get { return this.csvsave; }
            set
            {
                this.csvsave = value;
                this.OnNotifyPropertyChanged("CsvSave");
            }
        }
        /// <summary>
        /// Key Setting supplies the thirteenth and last FileList entry as well as this caption.
        /// </summary>
        public string Setting
        {
            get { return this.setting; }
            set
            {
                this.setting = value;
                this.OnNotifyPropertyChanged("Setting");
            }
        }
        /// <summary>
        /// Key Measurement supplies the second FileList entry, although Deserialize assigns this
        /// property only after Setting and Interval.
        /// </summary>
        public string Measurement
        {
            get { return this.measurement; }
            set
            {
                this.measurement = value;
                this.OnNotifyPropertyChanged("Measurement");
            }
        }
        public string TrendGraph
        {
            get { return this.trendgraph; }
            set
            {
                this.trendgraph = value;
                this.OnNotifyPropertyChanged("TrendGraph");
            }
        }
        /// <summary>
        /// IntervalTimes and IntervalSec use keys separate from Interval, so each part of the label
        /// can be worded differently per language.
        /// </summary>
        public string IntervalTimes
        {
            get { return this.intervaltimes; }
            set
            {
                this.intervaltimes = value;
                this.OnNotifyPropertyChanged("IntervalTimes");
            }
        }
        public string IntervalSec
        {
            get { return this.intervalsec; }
            set
            {
                this.intervalsec = value;
                this.OnNotifyPropertyChanged("IntervalSec");
            }
        }
        public string CCFOnOff
        {
            get { return this.ccfonoff; }
            set
            {
                this.ccfonoff = value;
                this.OnNotifyPropertyChanged("CCFOnOff");
            }
        }
        /// <summary>
        /// CCF is backed by ccfval and filled from key CCF. CCFOnOff is a separate caption with its
        /// own key.
        /// </summary>
        public string CCF
        {
            get { return this.ccfval; }
            set
            {
                this.ccfval = value;
                this.OnNotifyPropertyChanged("CCF");
            }
        }
        public string Stop 
        {
            get { return this.stop; }
            set
            {
                this.stop = value;
                this.OnNotifyPropertyChanged("Stop");
            }
        }
        /// <summary>
        /// Filled from key Cancel. ButtonCancel stays untranslated, and ParameterCancel is a third,
        /// separate caption.
        /// </summary>
        public string Cancel
        {
            get { return this.cancel; }
            set
            {
                this.cancel = value;
                this.OnNotifyPropertyChanged("Cancel");
            }
        }

        public string MeasBtn
        {
            get { return this.measbtn; }
            set
            {
                this.measbtn = value;
                this.OnNotifyPropertyChanged("MeasBtn");
            }
        }
        #region ボタン表示
        /// <summary>
        /// Absolute, Difference and Ratio are assigned one after another by Deserialize, and each
        /// raises its own notification.
        /// </summary>
        public string Absolute
        {
            get { return this.absolute; }
            set
            {
                this.absolute = value;
                this.OnNotifyPropertyChanged("Absolute");
            }
        }        
        public string Difference
        {
            get { return this.difference; }
            set
            {
                this.difference = value;
                this.OnNotifyPropertyChanged("Difference");
            }
        }
        public string Ratio
        {
            get { return this.ratio; }
            set
            {
                this.ratio = value;
                this.OnNotifyPropertyChanged("Ratio");
            }
        }

        public string Oneshot
        {
            get { return this.oneshot; }
            set
            {
                this.oneshot = value;
                this.OnNotifyPropertyChanged("Oneshot");
            }
        }
        /// <summary>
        /// The property name, the notification name and the key literal are all spelled Continious.
        /// </summary>
        public string Continious
        {
            get { return this.continious; }
            set
            {
                this.continious = value;
                this.OnNotifyPropertyChanged("Continious");
            }
        }
        /// <summary>
        /// Filled from key Interval in Deserialize. The same key also supplies the twelfth FileList
        /// entry, at index 11.
        /// </summary>
        public string Interval
        {
            get { return this.interval; }
            set
            {
                this.interval = value;
                this.OnNotifyPropertyChanged("Interval");
            }
        }
        /// <summary>
        /// Deserialize assigns Trigger after TargetforGraph, which differs from the declaration
        /// order. The assignment order affects only the sequence of notifications.
        /// </summary>
        public string Trigger
        {
            get { return this.trigger; }
            set
            {
                this.trigger = value;
                this.OnNotifyPropertyChanged("Trigger");
            }
        }
        /// <summary>
        /// DataNo, DataNumber and SerialNo are three separate keys; DataNo belongs to the
        /// button-label group.
        /// </summary>
        public string DataNo
        {
            get { return this.datano; }
            set
            {
                this.datano = value;
                this.OnNotifyPropertyChanged("DataNo");
            }
        }
        public string TargetforGraph
        {
            get { return this.targetforgraph; }
            set
            {
                this.targetforgraph = value;
                this.OnNotifyPropertyChanged("TargetforGraph");
            }
        }
        #endregion
        #endregion
        #region 歯車(PrepareMeasurement View)
        #region 歯車のボタン
        public string BasicSetting
        {
            get { return this.basicSetting; }
            set
            {
                this.basicSetting = value;
                this.OnNotifyPropertyChanged("BasicSetting");
            }
        }
        public string MeasurementTime
        {
            get { return this.measurementtime; }
            set
            {
                this.measurementtime = value;
                this.OnNotifyPropertyChanged("MeasurementTime");
            }
        }
        /// <summary>
        /// Sec and MeastimeSec have separate keys, so each can carry different text.
        /// </summary>
        public string Sec
        {
            get { return this.sec; }
            set
            {
                this.sec = value;
                this.OnNotifyPropertyChanged("Sec");
            }
        }
        public string UsercalibrationCH
        {
            get { return this.usercalibrationch; }
            set
            {
                this.usercalibrationch = value;
                this.OnNotifyPropertyChanged("UsercalibrationCH");
            }
        }
        /// <summary>
        /// ReadfromFile and WritetoFile are captions only; this class does no file reading or
        /// writing.
        /// </summary>
        public string ReadfromFile
        {
            get { return this.readfromfile; }
            set
            {
                this.readfromfile = value;
                this.OnNotifyPropertyChanged("ReadfromFile");
            }
        }
        public string WritetoFile
        {
            get { return this.writetofile; }
            set
            {
                this.writetofile = value;
                this.OnNotifyPropertyChanged("WritetoFile");
            }
        }
        #endregion
        #region 基本設定
        public string Apply
        {
            get { return this.apply; }
            set
            {
                this.apply = value;
                this.OnNotifyPropertyChanged("Apply");
            }
        }
        /// <summary>
        /// Because of the Measument spelling, a binding path written as MeasurementCondition would
        /// not match this property.
        /// </summary>
        public string MeasumentCondition
        {
            get { return this.measumentcondition; }
            set
            {
                this.measumentcondition = value;
                this.OnNotifyPropertyChanged("MeasumentCondition");
            }
        }
        public string MeasurementMode
        {
            get { return this.measurementmode; }
            set
            {
                this.measurementmode = value;
                this.OnNotifyPropertyChanged("MeasurementMode");
            }
        }
        public string MeasurementModeHz
        {
            get { return this.measurementmodehz; }
            set
            {
                this.measurementmodehz = value;
                this.OnNotifyPropertyChanged("MeasurementModeHz");
            }
        }
        public string CloseupLens
        {
            get { return this.closeuplens; }
            set
            {
                this.closeuplens = value;
                this.OnNotifyPropertyChanged("CloseupLens");
            }
        }
        public string ConvertorLens
        {
            get { return this.convertorlens; }
            set
            {
                this.convertorlens = value;
                this.OnNotifyPropertyChanged("ConvertorLens");
            }
        }
        public string ColorMode
        {
            get { return this.colormode; }
            set
            {
                this.colormode = value;
                this.OnNotifyPropertyChanged("ColorMode");
            }
        }       
        public string SelectColorMode
        {
            get { return this.selectcolormode; }
            set
            {
                this.selectcolormode = value;
                this.OnNotifyPropertyChanged("SelectColorMode");
            }
        }
        public string Figure
        {
            get { return this.figure; }
            set
            {
                this.figure = value;
                this.OnNotifyPropertyChanged("Figure");
            }
        }
        public string DisplayType
        {
            get { return this.displaytype; }
            set
            {
                this.displaytype = value;
                this.OnNotifyPropertyChanged("DisplayType");
            }
        }
        public string DataAcquisition
        {
            get { return this.dataAcquisition; }
            set
            {
                this.dataAcquisition = value;
                this.OnNotifyPropertyChanged("DataAcquisition");
            }
        }
        public string MeasurementButton
        {
            get { return this.measurementbutton; }
            set
            {
                this.measurementbutton = value;
                this.OnNotifyPropertyChanged("MeasurementButton");
            }
        }
        public string Standard
        {
            get { return this.standard; }
            set
            {
                this.standard = value;
                this.OnNotifyPropertyChanged("Standard");
            }
        }
        public string Toggle
        {
            get { return this.toggle; }
            set
            {
                this.toggle = value;
                this.OnNotifyPropertyChanged("Toggle");
            }
        }
        public string LuminanceUnit
        {
            get { return this.luminanceunit; }
            set
            {
                this.luminanceunit = value;
                this.OnNotifyPropertyChanged("LuminanceUnit");
            }
        }        
        public string AutoPoweroff
        {
            get { return this.autopoweroff; }
            set
            {
                this.autopoweroff = value;
                this.OnNotifyPropertyChanged("AutoPoweroff");
            }
        }
        /// <summary>
        /// Separate from Brightness5, Brightness3 and Brightness1, which Deserialize fills near its
        /// end from their own keys.
        /// </summary>
        public string Brightness
        {
            get { return this.brightness; }
            set
            {
                this.brightness = value;
                this.OnNotifyPropertyChanged("Brightness");
            }
        }
        public string DateFormat
        {
            get { return this.dateformat; }
            set
            {
                this.dateformat = value;
                this.OnNotifyPropertyChanged("DateFormat");
            }
        }
        public string DateandTime
        {
            get { return this.dateandtime; }
            set
            {
                this.dateandtime = value;
                this.OnNotifyPropertyChanged("DateandTime");
            }
        }
        /// <summary>
        /// Holds a translated caption and does not choose the language. The language is driven by
        /// LanguageIndex and Languageload.
        /// </summary>
        public string Language
        {
            get { return this.language; }
            set
            {
                this.language = value;
                this.OnNotifyPropertyChanged("Language");
            }
        }
        
        public string PeriodicalCalibration
        {
            get { return this.periodicalCalibration; }
            set
            {
                this.periodicalCalibration = value;
                this.OnNotifyPropertyChanged("PeriodicalCalibration");
            }
        }
        public string BacklightControl
        {
            get { return this.backlightcontrol; }
            set
            {
                this.backlightcontrol = value;
                this.OnNotifyPropertyChanged("BacklightControl");
            }
        }
        public string ColorSpace
        {
            get { return this.colorspace; }
            set
            {
                this.colorspace = value;
                this.OnNotifyPropertyChanged("ColorSpace");                            
            }
        }
        public string MeasCond
        {
            get { return this.meascond; }
            set
            {
                this.meascond = value;
                this.OnNotifyPropertyChanged("MeasCond");
            }
        }
        /// <summary>
        /// Holds only the text for a set-time control; this class never reads the clock.
        /// </summary>
        public string SetCurrentDateTime
        {
            get { return this.setcurrentdatetime; }
            set
            {
                this.setcurrentdatetime = value;
                this.OnNotifyPropertyChanged("SetCurrentDateTime");
            }
        }
        public string DataAttribute
        {
            get { return this.dataattribute; }
            set
            {
                this.dataattribute = value;
                this.OnNotifyPropertyChanged("DataAttribute");
            }
        }
        /// <summary>
        /// Translated caption from key SelectedItems. It is not the language selection, which is
        /// Selecteditems with a lower-case i.
        /// </summary>
        public string SelectedItems
        {
            get { return this.selecteditem; }
            set
            {
                this.selecteditem = value;
                this.OnNotifyPropertyChanged("SelectedItems");
            }
        }        
        public string AutoNaming
        {
            get { return this.autonaming; }
            set
            {
                this.autonaming = value;
                this.OnNotifyPropertyChanged("AutoNaming");
            }
        }
        public string Format
        {
            get { return this.format; }
            set
            {
                this.format = value;
                this.OnNotifyPropertyChanged("Format");
            }
        }
        public string LanguageSetting
        {
            get { return this.languagesetting; }
            set
            {
                this.languagesetting = value;
                this.OnNotifyPropertyChanged("LanguageSetting");
            }
        }
        /// <summary>
        /// Top through RemoveAll are labels for list-ordering controls; this class contains no
        /// ordering logic.
        /// </summary>
        public string Top
        {
            get { return this.top; }
            set
            {
                this.top = value;
                this.OnNotifyPropertyChanged("Top");
            }
        }
        public string Up
        {
            get { return this.up; }
            set
            {
                this.up = value;
                this.OnNotifyPropertyChanged("Up");
            }
        }
        public string Down
        {
            get { return this.down; }
            set
            {
                this.down = value;
                this.OnNotifyPropertyChanged("Down");
            }
        }
        public string Bottom
        {
            get { return this.bottom; }
            set
            {
                this.bottom = value;
                this.OnNotifyPropertyChanged("Bottom");
            }
        }
        public string RemoveAll
        {
            get { return this.removeall; }
            set
            {
                this.removeall = value;
                this.OnNotifyPropertyChanged("RemoveAll");
            }
        }
        #endregion
        #region オプション
        public string Option
        {
            get { return this.option; }
            set
            {
                this.option = value;
                this.OnNotifyPropertyChanged("Option");
            }
        }
        public string InstrumentSetting
        {
            get { return this.instrumentsetting; }
            set
            {
                this.instrumentsetting = value;
                this.OnNotifyPropertyChanged("InstrumentSetting");
            }
        }
        public string DisplayCondition
        {
            get { return this.displaycondition; }
            set
            {
                this.displaycondition = value;
                this.OnNotifyPropertyChanged("DisplayCondition");
            }
        }
        public string TargetSetting
        {
            get { return this.targetsetting; }
            set
            {
                this.targetsetting = value;
                this.OnNotifyPropertyChanged("TargetSetting");
            }
        }
        public string UserCalibration
        {
            get { return this.usercalibration; }
            set
            {
                this.usercalibration = value;
                this.OnNotifyPropertyChanged("UserCalibration");
            }
        }
        public string Information
        {
            get { return this.information; }
            set
            {
                this.information = value;
                this.OnNotifyPropertyChanged("Information");
            }
        }
        /// <summary>
        /// Caption from key ReadfromInstrument; this class performs no instrument reads.
        /// </summary>
        public string ReadfromInstrument
        {
            get { return this.readfrominstrument; }
            set
            {
                this.readfrominstrument = value;
                this.OnNotifyPropertyChanged("ReadfromInstrument");
            }
        }
        #endregion
        #region Calibration
        public string EnteredData
        {
            get { return this.entereddata; }
            set
            {
                this.entereddata = value;
                this.OnNotifyPropertyChanged("EnteredData");
            }
        }
        /// <summary>
        /// The property is named Set and backed by setValue. set is a contextual keyword only in
        /// accessor position, so the name compiles.
        /// </summary>
        public string Set
        {
            get { return this.setValue; }
            set
            {
                this.setValue = value;
                this.OnNotifyPropertyChanged("Set");
            }
        }
        public string TypeofCalibration
        {
            get { return this.typeofcalibration; }
            set
            {
                this.typeofcalibration = value;
                this.OnNotifyPropertyChanged("TypeofCalibration");
            }
        }
        public string Calibrate
        {
            get { return this.calibrate; }
            set
            {
                this.calibrate = value;
                this.OnNotifyPropertyChanged("Calibrate");
            }
        }
        public string SinglePoint
        {
            get { return this.singlepoint; }
            set
            {
                this.singlepoint = value;
                this.OnNotifyPropertyChanged("SinglePoint");
            }
        }
        public string ValueBeforeCorrection
        {
            get { return this.valuebeforecorrection; }
            set
            {
                this.valuebeforecorrection = value;
                this.OnNotifyPropertyChanged("ValueBeforeCorrection");
            }
        }
        public string ValueAfterCorrection
        {
            get { return this.valueaftercorrection; }
            set
            {
                this.valueaftercorrection = value;
                this.OnNotifyPropertyChanged("ValueAfterCorrection");
            }
        }
        /// <summary>
        /// White, Red, Green and Blue are caption strings filled from keys of the same names. They
        /// carry no colour values.
        /// </summary>
        public string White
        {
            get { return this.white; }
            set
            {
                this.white = value;
                this.OnNotifyPropertyChanged("White");
            }
        }
        public string Red
        {
            get { return this.red; }
            set
            {
                this.red = value;
                this.OnNotifyPropertyChanged("Red");
            }
        }
        public string Green
        {
            get { return this.green; }
            set
            {
                this.green = value;
                this.OnNotifyPropertyChanged("Green");
            }
        }
        public string Blue
        {
            get { return this.blue; }
            set
            {
                this.blue = value;
                this.OnNotifyPropertyChanged("Blue");
            }
        }
        public string AboutApplication
        {
            get { return this.aboutapplication; }
            set
            {
                this.aboutapplication = value;
                this.OnNotifyPropertyChanged("AboutApplication");
            }
        }
        #endregion
        #region データの取得
        public string DataNumber
        {
            get { return this.datanumber; }
            set
            {
                this.datanumber = value;
                this.OnNotifyPropertyChanged("DataNumber");
            }
        }
        public string EscapeMes
        {
            get { return this.escapemes; }
            set
            {
                this.escapemes = value;
                this.OnNotifyPropertyChanged("EscapeMes");
            }
        }
        /// <summary>
        /// Named Return with backing field returnValue. The name compiles because C# keywords are
        /// lower case.
        /// </summary>
        public string Return
        {
            get { return this.returnValue; }
            set
            {
                this.returnValue = value;
                this.OnNotifyPropertyChanged("Return");
            }
        }
        #endregion
        #region 表示条件
        public string Scale
        {
            get { return this.scale; }
            set
            {
                this.scale = value;
                this.OnNotifyPropertyChanged("Scale");
            }
        }
        public string Auto
        {
            get { return this.auto; }
            set
            {
                this.auto = value;
                this.OnNotifyPropertyChanged("Auto");
            }
        }
        public string Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                this.OnNotifyPropertyChanged("Minimum");
            }
        }
        public string Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                this.OnNotifyPropertyChanged("Maximum");
            }
        }
        public string MajorUnit
        {
            get { return this.majorunit; }
            set
            {
                this.majorunit = value;
                this.OnNotifyPropertyChanged("MajorUnit");
            }
        }
        /// <summary>
        /// Holds caption text, not a count. Its value is whatever Translate returns for key
        /// MinorUnitCount, converted with ToString.
        /// </summary>
        public string MinorUnitCount
        {
            get { return this.minorunitcount; }
            set
            {
                this.minorunitcount = value;
                this.OnNotifyPropertyChanged("MinorUnitCount");
            }
        }
        /// <summary>
        /// Also a caption rather than a number, filled from key NumberofDecimal.
        /// </summary>
        public string NumberofDecimal
        {
            get { return this.numberofdecimal; }
            set
            {
                this.numberofdecimal = value;
                this.OnNotifyPropertyChanged("NumberofDecimal");
            }
        }
        #endregion
        #region データの修正
        public string Copy
        {
            get { return this.copyValue; }
            set
            {
                this.copyValue = value;
                this.OnNotifyPropertyChanged("Copy");
            }
        }
        /// <summary>
        /// C# gives indexers the default member name Item. This class declares no indexer, so the
        /// property named Item does not clash.
        /// </summary>
        public string Item
        {
            get { return this.itemValue; }
            set
            {
                this.itemValue = value;
                this.OnNotifyPropertyChanged("Item");
            }
        }
        public string Property
        {
            get { return this.property; }
            set
            {
                this.property = value;
                this.OnNotifyPropertyChanged("Property");
            }
        }
        public string Delete
        {
            get { return this.delete; }
            set
            {
                this.delete = value;
                this.OnNotifyPropertyChanged("Delete");
            }
        }
        /// <summary>
        /// Inside this class the simple name DateTime refers to this string property, so the System
        /// type has to be written as System.DateTime here.
        /// </summary>
        public string DateTime
        {
            get { return this.datetime; }
            set
            {
                this.datetime = value;
                this.OnNotifyPropertyChanged("DateTime");
            }
        }
        public string DataName
        {
            get { return this.dataname; }
            set
            {
                this.dataname = value;
                this.OnNotifyPropertyChanged("DataName");
            }
        }
        public string MeasurementDate
        {
            get { return this.measurementdate; }
            set
            {
                this.measurementdate = value;
                this.OnNotifyPropertyChanged("MeasurementDate");
            }
        }
        public string InstrumentName
        {
            get { return this.instrumentname; }
            set
            {
                this.instrumentname = value;
                this.OnNotifyPropertyChanged("InstrumentName");
            }
        }
        public string SerialNumber
        {
            get { return this.serialnumber; }
            set
            {
                this.serialnumber = value;
                this.OnNotifyPropertyChanged("SerialNumber");
            }
        }
        /// <summary>
        /// Caption from key DataCheck; this class holds only the text.
        /// </summary>
        public string DataCheck
        {
            get { return this.datacheck; }
            set
            {
                this.datacheck = value;
                this.OnNotifyPropertyChanged("DataCheck");
            }
        }
        #endregion
        #region  その他
        /// <summary>
        /// The setter notifies like the others, but Deserialize never writes this property, so it
        /// stays null until assigned. The getter reads the field without this., which is the same
        /// field.
        /// </summary>
        public string MeasureIconColor
        {
            get { return measureiconcolor; }
            set
            {
                measureiconcolor = value;
                this.OnNotifyPropertyChanged("MeasureIconColor");
            }
        }

        public string MeasureBorderColor
        {
            get { return measurebordercolor; }
            set
            {
                measurebordercolor = value;
                this.OnNotifyPropertyChanged("MeasureBorderColor");
            }
        }

        /// <summary>
        /// MesBtnColor shares the lifecycle of the other two colour properties: it is notified on
        /// set and never filled by Deserialize.
        /// </summary>
        public string MesBtnColor
        {
            get { return mesbtncolor; }
            set
            {
                mesbtncolor = value;
                this.OnNotifyPropertyChanged("MesBtnColor");
            }
        }
        #endregion
        #region Popup  
        /// <summary>
        /// PeriodicalCalib1 through PeriodicalCalib32 are separate fragments, each fetched from its
        /// own key.
        /// </summary>
        public string PeriodicalCalib1
        {
            get { return this.periodicalCalib1; }
            set
            {
                this.periodicalCalib1 = value;
                this.OnNotifyPropertyChanged("PeriodicalCalib1");
            }
        }
        public string PeriodicalCalib2
        {
            get { return this.periodicalCalib2; }
            set
            {
                this.periodicalCalib2 = value;
                this.OnNotifyPropertyChanged("PeriodicalCalib2");
            }
        }
        public string PeriodicalCalib31
        {
            get { return this.periodicalCalib31; }
            set
            {
                this.periodicalCalib31 = value;
                this.OnNotifyPropertyChanged("PeriodicalCalib31");
            }
        }
        public string PeriodicalCalib32
        {
            get { return this.periodicalCalib32; }
            set
            {
                this.periodicalCalib32 = value;
                this.OnNotifyPropertyChanged("PeriodicalCalib32");
            }
        }
      
        /// <summary>
        /// Bound by the name DisConnectMes1, but its text comes from key MessageDisconnect1.
        /// </summary>
        public string DisConnectMes1
        {
            get { return this.disConnectMes1; }
            set
            {
                this.disConnectMes1 = value;
                this.OnNotifyPropertyChanged("DisConnectMes1");
            }
        }
        public string DisConnectMes2
        {
            get { return this.disConnectMes2; }
            set
            {
                this.disConnectMes2 = value;
                this.OnNotifyPropertyChanged("DisConnectMes2");
            }
        }

        /// <summary>
        /// The status messages from MessageInitialize through MessageMesurementInstrument are
        /// refilled together near the end of Deserialize.
        /// </summary>
        public string MessageInitialize
        {
            get { return this.messageinitialize; }
            set
            {
                this.messageinitialize = value;
                this.OnNotifyPropertyChanged("MessageInitialize");
            }
        }
        public string MessageConnect
        {
            get { return this.messageConnect; }
            set
            {
                this.messageConnect = value;
                this.OnNotifyPropertyChanged("MessageConnect");
            }
        }
        public string MessageDisconnect  
        {
            get { return this.messageDisconnect; }
            set
            {
                this.messageDisconnect = value;
                this.OnNotifyPropertyChanged("MessageDisconnect");
            }
        }
        public string MessageTargetLoad
        {
            get { return this.messageTargetLoad; }
            set
            {
                this.messageTargetLoad = value;
                this.OnNotifyPropertyChanged("MessageTargetLoad");
            }
        }
        public string MessageUserCalibrationLoad
        {
            get { return this.messageUserCalibrationLoad ; }
            set
            {
                this.messageUserCalibrationLoad= value;
                this.OnNotifyPropertyChanged("MessageUserCalibrationLoad");
            }
        }
        /// <summary>
        /// Spelled Mesurement in the property, the notification name and the key alike.
        /// </summary>
        public string MessageMesurementInstrument
        {
            get { return this.messageMesurementInstrument; }
            set
            {
                this.messageMesurementInstrument = value;
                this.OnNotifyPropertyChanged("MessageMesurementInstrument");
            }
        }
        #endregion
        #region ParametersCancelPopup
        /// <summary>
        /// The getter reads off without this., the same field the setter writes. Its text comes
        /// from key OFF.
        /// </summary>
        public string Off
        {
            get { return off; }
            set
            {
                this.off = value;
                this.OnNotifyPropertyChanged("Off");
            }
        }
        /// <summary>
        /// Filled from the upper-case key ON.
        /// </summary>
        public string On
        {
            get { return on; }
            set
            {
                this.on = value;
                this.OnNotifyPropertyChanged("On");
            }
        }      
        public string ParameterCancel
        {
            get { return this.parameterCancel; }
            set
            {
                this.parameterCancel = value;
                this.OnNotifyPropertyChanged("ParameterCancel");
            }
        }
        #endregion 
        #region 表示順
        /// <summary>
        /// SerialNo, SerialNumber and SerialNoTag are three distinct captions with three distinct
        /// keys.
        /// </summary>
        public string SerialNo
        {
            get { return this.serialno; }
            set
            {
                this.serialno = value;
                this.OnNotifyPropertyChanged("SerialNo");
            }
        }
        /// <summary>
        /// Brightness5, Brightness3 and Brightness1 are filled one after another just before
        /// AlreadyRunning in Deserialize.
        /// </summary>
        public string Brightness5
        {
            get { return this.brightness5; }
            set
            {
                this.brightness5 = value;
                this.OnNotifyPropertyChanged("Brightness5");
            }
        }
        public string Brightness3
        {
            get { return this.brightness3; }
            set
            {
                this.brightness3 = value;
                this.OnNotifyPropertyChanged("Brightness3");
            }
        }
        public string Brightness1
        {
            get { return this.brightness1; }
            set
            {
                this.brightness1 = value;
                this.OnNotifyPropertyChanged("Brightness1");
            }
        }
        #endregion
        #region 警告
        /// <summary>
        /// The text is refreshed on every language load like the other captions.
        /// </summary>
        public string AlreadyRunning
        {
            get { return this.alreadyrunning; }
            set
            {
                this.alreadyrunning = value;
                this.OnNotifyPropertyChanged("AlreadyRunning");
            }
        }
        #endregion 
        #region None
        /// <summary>
        /// A caption, not a null or empty marker. After Deserialize it holds the text returned for
        /// key None.
        /// </summary>
        public string None
        {
            get { return this.none; }
            set
            {
                this.none = value;
                this.OnNotifyPropertyChanged("None");
            }
        }
        #endregion
        #region No
        public string No
        {
            get { return this.no; }
            set
            {               
                this.no = value;
                this.OnNotifyPropertyChanged("No");
            }
        }
        #endregion
        #region Error Message
        public string ErrorWarningMessage
        {
            get { return this.errorwarningmessage; }
            set
            {
                this.errorwarningmessage = value;
                this.OnNotifyPropertyChanged("ErrorWarningMessage");
            }
        }
        /// <summary>
        /// Filled with translated caption text and overwritten by each Deserialize call, so a value
        /// stored here does not survive a language change.
        /// </summary>
        public string ErrorCode
        {
            get { return this.errorcode; }
            set
            {
                this.errorcode = value;
                this.OnNotifyPropertyChanged("ErrorCode");
            }
        }       
        #endregion
        #endregion
        #endregion
        #endregion
        #region メソッド

        #region 言語（MenuBarから移植）
        /// <summary>
        /// Switches the UI language. It clears Comboitems, picks a culture by exact string match of
        /// LanguageIndex against "0" to "7", sets that culture on the shared TranslationManager and
        /// runs Deserialize again. The indexes map in order to en-US, ja-JP, zh-CN, zh-TW, fr-FR,
        /// de-DE, es-ES and it-IT. For example, "4" sets fr-FR and then refills every caption
        /// Deserialize handles. Any other value, including the initial empty string, leaves the
        /// culture and captions unchanged.
        /// </summary>
        public void Languageload()
        {
            // Runs before the index checks, so Comboitems is emptied even when LanguageIndex
            // matches nothing. This method does not refill it.
            Comboitems.Clear();
            // These are separate if blocks rather than else-if. Because the literals all differ,
            // at most one body runs per call.
            if (LanguageIndex == "0")
            {
                // The culture is changed first and Deserialize runs second. Reversing the two
                // would refill the captions while the previous culture is still set.
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("en-US");
                Deserialize();
            }
            if (LanguageIndex == "1")
            {
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("ja-JP");
                Deserialize();
            }
            if (LanguageIndex == "2")
            {
                // Indexes 2 and 3 select zh-CN and zh-TW as two distinct cultures, each followed
                // by a full Deserialize pass.
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("zh-CN");
                Deserialize();
            }
            if (LanguageIndex == "3")
            {
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("zh-TW");
                Deserialize();
            }
            if (LanguageIndex == "4")
            {
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("fr-FR");
                Deserialize();
            }
            if (LanguageIndex == "5")
            {
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("de-DE");
                Deserialize();
            }
            if (LanguageIndex == "6")
            {
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("es-ES");
                Deserialize();
            }
            if (LanguageIndex == "7")
            {
                // it-IT at index 7 is the last mapping. "8" or any higher value matches none of
                // the cases.
                TranslationManager.Instance.CurrentLanguage = new CultureInfo("it-IT");
                Deserialize();
            }
        }
        /// <summary>
        /// Refreshes the translated captions from TranslationManager. It empties the five menu
        /// lists, assigns most caption properties from Translate(key).ToString(), then rebuilds
        /// FileList from thirteen keys. Each assignment goes through a property setter, so one
        /// PropertyChanged is raised per caption and bound controls update as the assignments
        /// arrive. It is called by the constructor and by Languageload; calling it directly
        /// re-reads the culture already set without changing it.
        /// </summary>
        public void Deserialize()
        {
            // Clearing first means repeated calls never duplicate entries. FileList is the only
            // one of the five lists refilled below.
            FileList.Clear();
            ViewList.Clear();
            InstrumentList.Clear();
            ToolList.Clear();
            HelpList.Clear();

            // Values go through the setters rather than the fields, and that is what raises
            // PropertyChanged for each caption. Writing the fields directly would leave bound text
            // unchanged on screen.
            this.InstrumentTag = TranslationManager.Instance.Translate("InstrumentTag").ToString();
            this.SerialNoTag = TranslationManager.Instance.Translate("SerialNoTag").ToString();
            this.Version = TranslationManager.Instance.Translate("Version").ToString();
            this.FirmVersion = TranslationManager.Instance.Translate("FirmVersion").ToString();
            this.Measure = TranslationManager.Instance.Translate("Measure").ToString();
            this.Sample = TranslationManager.Instance.Translate("Sample").ToString();
            this.PeakValley = TranslationManager.Instance.Translate("PeakValley").ToString();
            this.Meastime = TranslationManager.Instance.Translate("Meastime").ToString();
            this.MeastimeSec = TranslationManager.Instance.Translate("MeastimeSec").ToString();
            this.Target = TranslationManager.Instance.Translate("Target").ToString();
            this.CalibCH = TranslationManager.Instance.Translate("CalibCH").ToString();
            this.MeasList = TranslationManager.Instance.Translate("MeasList").ToString();
            this.Clear = TranslationManager.Instance.Translate("Clear").ToString();
            this.Dataread = TranslationManager.Instance.Translate("Dataread").ToString();
            this.CsvSave = TranslationManager.Instance.Translate("CsvSave").ToString();
            this.Setting = TranslationManager.Instance.Translate("Setting").ToString();
            this.Interval = TranslationManager.Instance.Translate("Interval").ToString();
            this.Measurement = TranslationManager.Instance.Translate("Measurement").ToString();
            this.TrendGraph = TranslationManager.Instance.Translate("TrendGraph").ToString();
            this.IntervalTimes = TranslationManager.Instance.Translate("IntervalTimes").ToString();
            this.IntervalSec = TranslationManager.Instance.Translate("IntervalSec").ToString();
            this.CCFOnOff = TranslationManager.Instance.Translate("CCFOnOff").ToString();
            this.CCF = TranslationManager.Instance.Translate("CCF").ToString();
            this.Stop = TranslationManager.Instance.Translate("Stop").ToString();
            this.Cancel = TranslationManager.Instance.Translate("Cancel").ToString();
            this.MeasBtn = TranslationManager.Instance.Translate("MeasBtn").ToString();
            this.Absolute = TranslationManager.Instance.Translate("Absolute").ToString();
            this.Difference = TranslationManager.Instance.Translate("Difference").ToString();
            this.Ratio = TranslationManager.Instance.Translate("Ratio").ToString();

            // The button-mode captions come next. Trigger is assigned last in this group, after
            // TargetforGraph.
            this.Oneshot = TranslationManager.Instance.Translate("Oneshot").ToString();
            this.Continious = TranslationManager.Instance.Translate("Continious").ToString();
            this.Interval = TranslationManager.Instance.Translate("Interval").ToString();
            this.DataNo = TranslationManager.Instance.Translate("DataNo").ToString();
            this.TargetforGraph = TranslationManager.Instance.Translate("TargetforGraph").ToString();
            this.Trigger = TranslationManager.Instance.Translate("Trigger").ToString();

            // The settings-view captions come next, in the order their properties are declared.
            this.BasicSetting = TranslationManager.Instance.Translate("BasicSetting").ToString();
            this.MeasurementTime = TranslationManager.Instance.Translate("MeasurementTime").ToString();
            this.Sec = TranslationManager.Instance.Translate("Sec").ToString();
            this.UsercalibrationCH = TranslationManager.Instance.Translate("UsercalibrationCH").ToString();
            this.ReadfromFile = TranslationManager.Instance.Translate("ReadfromFile").ToString();
            this.WritetoFile = TranslationManager.Instance.Translate("WritetoFile").ToString();
            this.Apply = TranslationManager.Instance.Translate("Apply").ToString();
            this.MeasumentCondition = TranslationManager.Instance.Translate("MeasumentCondition").ToString();
            this.MeasurementMode = TranslationManager.Instance.Translate("MeasurementMode").ToString();
            this.MeasurementModeHz = TranslationManager.Instance.Translate("MeasurementModeHz").ToString();
            this.CloseupLens = TranslationManager.Instance.Translate("CloseupLens").ToString();
            this.ConvertorLens = TranslationManager.Instance.Translate("ConvertorLens").ToString();
            this.ColorMode = TranslationManager.Instance.Translate("ColorMode").ToString();
            this.SelectColorMode = TranslationManager.Instance.Translate("SelectColorMode").ToString();
            this.Figure = TranslationManager.Instance.Translate("Figure").ToString();

            this.DisplayType = TranslationManager.Instance.Translate("DisplayType").ToString();
            this.DataAcquisition = TranslationManager.Instance.Translate("DataAcquisition").ToString();
            this.MeasurementButton = TranslationManager.Instance.Translate("MeasurementButton").ToString();
            this.Standard = TranslationManager.Instance.Translate("Standard").ToString();
            this.Toggle = TranslationManager.Instance.Translate("Toggle").ToString();
            this.LuminanceUnit = TranslationManager.Instance.Translate("LuminanceUnit").ToString();
            this.AutoPoweroff = TranslationManager.Instance.Translate("AutoPoweroff").ToString();
            this.Brightness = TranslationManager.Instance.Translate("Brightness").ToString();
            this.DateFormat = TranslationManager.Instance.Translate("DateFormat").ToString();
            this.DateandTime = TranslationManager.Instance.Translate("DateandTime").ToString();
            this.Language = TranslationManager.Instance.Translate("Language").ToString();
            this.PeriodicalCalibration = TranslationManager.Instance.Translate("PeriodicalCalibration").ToString();
            this.BacklightControl = TranslationManager.Instance.Translate("BacklightControl").ToString();
            this.ColorSpace = TranslationManager.Instance.Translate("ColorSpace").ToString();
            this.MeasCond = TranslationManager.Instance.Translate("MeasCond").ToString();
            this.SetCurrentDateTime = TranslationManager.Instance.Translate("SetCurrentDateTime").ToString();
            this.DataAttribute = TranslationManager.Instance.Translate("DataAttribute").ToString();
            // Sets the translated SelectedItems caption and leaves the selection stored in
            // Selecteditems untouched.
            this.SelectedItems = TranslationManager.Instance.Translate("SelectedItems").ToString();
            this.AutoNaming = TranslationManager.Instance.Translate("AutoNaming").ToString();
            this.Format = TranslationManager.Instance.Translate("Format").ToString();
            this.LanguageSetting = TranslationManager.Instance.Translate("LanguageSetting").ToString();
            this.Top = TranslationManager.Instance.Translate("Top").ToString();
            this.Up = TranslationManager.Instance.Translate("Up").ToString();
            this.Down = TranslationManager.Instance.Translate("Down").ToString();
            this.Bottom = TranslationManager.Instance.Translate("Bottom").ToString();
            this.RemoveAll = TranslationManager.Instance.Translate("RemoveAll").ToString();
            this.Option = TranslationManager.Instance.Translate("Option").ToString();
            this.InstrumentSetting = TranslationManager.Instance.Translate("InstrumentSetting").ToString();
            this.DisplayCondition = TranslationManager.Instance.Translate("DisplayCondition").ToString();
            this.TargetSetting = TranslationManager.Instance.Translate("TargetSetting").ToString();
            this.UserCalibration = TranslationManager.Instance.Translate("UserCalibration").ToString();
            this.Information = TranslationManager.Instance.Translate("Information").ToString();
            this.ReadfromInstrument = TranslationManager.Instance.Translate("ReadfromInstrument").ToString();
            this.EnteredData = TranslationManager.Instance.Translate("EnteredData").ToString();
            this.Set = TranslationManager.Instance.Translate("Set").ToString();
            this.TypeofCalibration = TranslationManager.Instance.Translate("TypeofCalibration").ToString();
            this.Calibrate = TranslationManager.Instance.Translate("Calibrate").ToString();
            this.SinglePoint = TranslationManager.Instance.Translate("SinglePoint").ToString();
            this.ValueBeforeCorrection = TranslationManager.Instance.Translate("ValueBeforeCorrection").ToString();
            this.ValueAfterCorrection = TranslationManager.Instance.Translate("ValueAfterCorrection").ToString();
            this.White = TranslationManager.Instance.Translate("White").ToString();
            this.Red = TranslationManager.Instance.Translate("Red").ToString();
            this.Green = TranslationManager.Instance.Translate("Green").ToString();
            this.Blue = TranslationManager.Instance.Translate("Blue").ToString();
            this.AboutApplication = TranslationManager.Instance.Translate("AboutApplication").ToString();
            this.DataNumber = TranslationManager.Instance.Translate("DataNumber").ToString();
            this.EscapeMes = TranslationManager.Instance.Translate("EscapeMes").ToString();
            this.Return = TranslationManager.Instance.Translate("Return").ToString();
            this.Scale = TranslationManager.Instance.Translate("Scale").ToString();
            this.Auto = TranslationManager.Instance.Translate("Auto").ToString();
            this.Minimum = TranslationManager.Instance.Translate("Minimum").ToString();
            this.Maximum = TranslationManager.Instance.Translate("Maximum").ToString();
            this.MajorUnit = TranslationManager.Instance.Translate("MajorUnit").ToString();
            this.MinorUnitCount = TranslationManager.Instance.Translate("MinorUnitCount").ToString();
            this.NumberofDecimal = TranslationManager.Instance.Translate("NumberofDecimal").ToString();
            this.Copy = TranslationManager.Instance.Translate("Copy").ToString();
            this.Item = TranslationManager.Instance.Translate("Item").ToString();
            this.Property = TranslationManager.Instance.Translate("Property").ToString();
            this.Delete = TranslationManager.Instance.Translate("Delete").ToString();
            // Assigns the string property DateTime declared in this class, not anything on
            // System.DateTime.
            this.DateTime = TranslationManager.Instance.Translate("DateTime").ToString();
            this.DataName = TranslationManager.Instance.Translate("DataName").ToString();
            this.MeasurementDate = TranslationManager.Instance.Translate("MeasurementDate").ToString();
            this.InstrumentName = TranslationManager.Instance.Translate("InstrumentName").ToString();
            this.SerialNumber = TranslationManager.Instance.Translate("SerialNumber").ToString();
            this.DataCheck = TranslationManager.Instance.Translate("DataCheck").ToString();
            this.MessageInitialize  = TranslationManager.Instance.Translate("MessageInitialize").ToString();
            this.MessageConnect = TranslationManager.Instance.Translate("MessageConnect").ToString();
            this.MessageDisconnect= TranslationManager.Instance.Translate("MessageDisconnect").ToString();
            this.MessageTargetLoad = TranslationManager.Instance.Translate("MessageTargetLoad").ToString();
            this.MessageUserCalibrationLoad = TranslationManager.Instance.Translate("MessageUserCalibrationLoad").ToString();
            this.MessageMesurementInstrument = TranslationManager.Instance.Translate("MessageMesurementInstrument").ToString();
            // The two disconnect fragments read the keys MessageDisconnect1 and
            // MessageDisconnect2, not keys named after their properties.
            this.DisConnectMes1 = TranslationManager.Instance.Translate("MessageDisconnect1").ToString();
            this.DisConnectMes2 = TranslationManager.Instance.Translate("MessageDisconnect2").ToString();
            this.PeriodicalCalib1 = TranslationManager.Instance.Translate("PeriodicalCalib1").ToString();
            this.PeriodicalCalib2 = TranslationManager.Instance.Translate("PeriodicalCalib2").ToString();
            this.PeriodicalCalib31 = TranslationManager.Instance.Translate("PeriodicalCalib31").ToString();
            this.PeriodicalCalib32 = TranslationManager.Instance.Translate("PeriodicalCalib32").ToString();
            // The upper-case keys OFF and ON supply the properties Off and On.
            this.Off = TranslationManager.Instance.Translate("OFF").ToString();
            this.On = TranslationManager.Instance.Translate("ON").ToString();
            this.None = TranslationManager.Instance.Translate("None").ToString();
            this.No = TranslationManager.Instance.Translate("No").ToString();
            this.ParameterCancel = TranslationManager.Instance.Translate("ParameterCancel").ToString();
            this.SerialNo = TranslationManager.Instance.Translate("SerialNo").ToString();
            this.Brightness5 = TranslationManager.Instance.Translate("Brightness5").ToString();
            this.Brightness3 = TranslationManager.Instance.Translate("Brightness3").ToString();
            this.Brightness1 = TranslationManager.Instance.Translate("Brightness1").ToString();

            this.AlreadyRunning = TranslationManager.Instance.Translate("AlreadyRunning").ToString();

            this.ErrorWarningMessage = TranslationManager.Instance.Translate("ErrorWarningMessage").ToString();
            this.ErrorCode = TranslationManager.Instance.Translate("ErrorCode").ToString();
            // Each FileList entry is a fresh Translate call using the same key as the matching
            // property, added in a fixed order. Index 0 is always the SerialNoTag text and index
            // 12 the Setting text, so code that selects by index depends on this order.
            FileList.Add(TranslationManager.Instance.Translate("SerialNoTag").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Measurement").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Sample").ToString());

            FileList.Add(TranslationManager.Instance.Translate("PeakValley").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Meastime").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Target").ToString());
            FileList.Add(TranslationManager.Instance.Translate("CalibCH").ToString());
            FileList.Add(TranslationManager.Instance.Translate("MeasList").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Clear").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Dataread").ToString());
            FileList.Add(TranslationManager.Instance.Translate("CsvSave").ToString());
            // The twelfth entry, at index 11, is Interval. Moving any of these lines shifts the
            // index of every later entry.
            FileList.Add(TranslationManager.Instance.Translate("Interval").ToString());
            FileList.Add(TranslationManager.Instance.Translate("Setting").ToString());
        }
        #endregion
        #region ON_notifyフレームワーク
        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached, and
        /// does nothing otherwise. The name has to match a public property exactly, because WPF
        /// bindings compare it with their path; a misspelt name raises an event that no binding
        /// responds to.
        /// </summary>
        public void OnNotifyPropertyChanged(string name)
        {
            // PropertyChanged is null until something subscribes. Without this test, invoking it
            // would throw a NullReferenceException.
            if (PropertyChanged != null)
            {
                // Passes this as the sender and creates new PropertyChangedEventArgs on each call.
                // Because the method is public, other code can also raise notifications for this
                // object.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
