using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

namespace Peaks_LightColorApplication.View
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// </summary>
    public partial class SplashWindow : Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Eight warning texts, indexed 0 to 7 in the same order as the culture cases in
        /// ChangeDisplayCulture; SetSplashWrngMeg relies on that count for its range check.
        /// </summary>
        private static string[] eachCountrySplashMegWrng =
            new string[] {
        "Warning:This computer program is protected by copyright law and international treaties. Unauthorized reproduction of this program, or any portion of it, may result in severe civil and criminal penalties, and will be prosecuted to the maximum extent possible.",
        "警告：この製品は、日本国著作権法および国際条約により保護されています。この製品の全部または一部を無断で複製したり、無断で複製物を頒布すると、著作権の侵害となりますのでご注意ください。",
        "警告: 本程序受版权法/著作权法和国际公约保护。未经授权，擅自复制本程序或其任何部分，将受到严厉的刑事及民事制裁，并将在法律许可的范围内受到最大可能的起诉。",
        "警告:本程式受版權法/著作權法和國際公約保護。未經授權，擅自複製本程式或其任何部分，將受到嚴厲的刑事及民事制裁，並將在法律許可最大的範圍內遭到起訴。",
        "Avertissement: ce programme est protégé par la loi relative au droit d'auteur et par les conventions internationales. Toute reproduction ou distribution partielle ou totale du logiciel est strictement interdite. Toute personne ne respectant pas ces dispositions se rendra coupable du délit de contrefaçon et sera passible des sanctions pénales prévues par la loi.",
        "Warnung: Dieses Computerprogramm ist durch Copyright und internationale Gesetze geschützt. Unerlaubte Vervielfältigung des Programms, oder Teile hieraus, werden zivil- und/oder stafrechtlich bis zum Höchstmass verfolgt.",
        "Advertencia:este programa para computador está protegido por leyes y tratados internacionales sobre derechos de autor. La reproducción no autorizada de este programa, o cualquier parte del mismo, puede implicar severas penalizaciones civiles y criminales, que serán llevadas a cabo con el máximo alcance posible.",
        "Attenzione: Programma protetto da copyright. Riproduzioni non autorizzate del programma o di una sua parte andranno incontro a sanzioni di legge."
        };

        private Peaks_LightColorApplication.ViewModel.SplashMessageData splash = new Peaks_LightColorApplication.ViewModel.SplashMessageData();

        public SplashWindow()
        {
            this.InitializeComponent();
            {
                // Skips all setup, including the language choice, when InitializeComponent did not
                // create the named label.
                if (lblMessage != null)
                {
                    this.lblMessage.DataContext = this.splash;
                    this.lblMessage.Content = this.splash.SplashMessage;
                    this.lblVersion.Content = "Ver.1.00";

                    // Falls back to a utility created with "LS" when IsExistINIFile reports no
                    // file for the default one.
                    Model.InifileUtility ini = new Peaks_LightColorApplication.Model.InifileUtility();
                    if(!ini.IsExistINIFile()){
                        ini = new Peaks_LightColorApplication.Model.InifileUtility("LS");
                    }
                    // One stored index drives both the culture switch and the warning text, e.g. 2
                    // gives zh-CN and the third warning entry.
                    int index = (int)ini.ReadIntProperty("DisplayCondition", "Language", 0);
                    
                    //--↑↓多言語対応のコード-----------------------------------
                    this.ChangeDisplayCulture(index);
                    SetSplashWrngMeg(index);
                    //--↑↓多言語対応のコード-----------------------------------
                }
            }

        }


        public void SetSplashWrngMeg(int lang)
        {

            // Indices outside 0 to 7, such as -1 or 8, would throw IndexOutOfRangeException on the
            // array, so they fall back to entry 0.
            if (0 <= lang && lang <= 7)
            {  //--↑↓多言語対応のコード-----------------------------------
                tbkMessageWarning.Text = eachCountrySplashMegWrng[lang];
                //--↑↓多言語対応のコード-----------------------------------
            }
            else
            {
                tbkMessageWarning.Text = eachCountrySplashMegWrng[0];
            }
        }

        public string GetSplashMegWrngText()
        {
            return tbkMessageWarning.Text;
        }

        /// <summary>
        /// Returns the static array itself, so every caller and window instance sees the same
        /// entries.
        /// </summary>
        public string[] GetEachCountrySplashMegWrngText()
        {
            return eachCountrySplashMegWrng;
        }

        /// <summary>
        /// プロパティ変更のイベントハンドラです。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 表示するメッセージを取得または設定します。
        /// </summary>
        private string displayMessage = string.Empty;
        public string DisplayMessage
        {
            get { return this.displayMessage; }
            set
            {
                this.displayMessage = value;
                this.lblMessage.Content = displayMessage;
                this.OnPropertyChanged("DisplayMessage");

                // Pumps pending dispatcher work so the label repaints even when the caller keeps
                // the UI thread busy between updates.
                this.DoEvents();
            }
        }

        /// <summary>
        /// プロパティ変更のイベントを送出します。
        /// </summary>
        /// <param name="name">変更されたプロパティ名</param>
        public void OnPropertyChanged(string name)
        {
            // Copies the delegate to a local so a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// キュー内部メッセージを処理します。
        /// </summary>
        public void DoEvents()
        {
            // Queues ExitFrames at Background priority, which runs after higher-priority work such
            // as layout and rendering. PushFrame then runs a nested message loop until that
            // callback clears Continue.
            DispatcherFrame f = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new DispatcherOperationCallback(ExitFrames),
                f);
            Dispatcher.PushFrame(f);
        }

        /// <summary>
        /// フレームを終了させます。
        /// </summary>
        /// <param name="f">ディスパッチャのフレーム</param>
        /// <returns></returns>
        public object ExitFrames(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }

        /// <summary>
        /// 表示言語を変更する
        /// </summary>
        /// <param name="index"></param>
        private void ChangeDisplayCulture(int index)
        {
            // Discards cached culture-dependent data of the current culture before switching.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();

            // An index not covered by the cases keeps ja-JP, while SetSplashWrngMeg shows entry 0
            // for the same index, so in that case the culture and the warning language differ.
            string cultureName = "ja-JP"; // "日本語";
            switch (index)
            {
                case 0: //表示言語が英語なら、言語を英語にする
                    cultureName = "en-US";
                    break;

                case 1: //表示言語が日本語なら、言語を日本語にする
                    cultureName = "ja-JP";
                    break;

                case 2: cultureName = "zh-CN";
                    break;

                case 3: cultureName = "zh-TW";
                    break;

                case 4: cultureName = "fr-FR";
                    break;

                case 5: cultureName = "de-DE";
                    break;

                case 6: cultureName = "es-ES";
                    break;

                case 7: cultureName = "it-IT";
                    break;
            }

            ResourceService.Current.ChangeCulture(cultureName);
        }
    }
}
