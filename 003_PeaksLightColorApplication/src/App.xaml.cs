/*
 * Prepares the application before any window opens. The constructor points translation at the
 * assembly's resource strings, merges a resource dictionary loaded through BamlService into the
 * application resources, and hooks the Startup event. The startup handler shows a splash window
 * only when ScreenLib's process check returns false.
 */
namespace Peaks_LightColorApplication
{
    using System.Windows;
    using System.Resources;
    using Selretec.Translation;
    using Peaks_LightColorApplication.View;
    using System.Windows.Threading;
    using System.Reflection;

    /// <summary>
    /// App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// display splash window
        /// </summary>
        private SplashWindow splash;

        /// <summary>
        /// Constructor
        /// </summary>
        public App()
        {
            // Translation lookups use the resource strings embedded in this executing assembly
            // under the given base name.
            TranslationManager.Instance.TranslationProvider = new ResxTranslationProvider("Peaks_LightColorApplication.Properties.Resources", Assembly.GetExecutingAssembly());

            var bamlService = new BamlService();
            var resourceDictionary = bamlService.ReadResourceBaml();

            // Merging into the application's resources makes the loaded dictionary visible to
            // resource lookup in every window. Doing it in the constructor means it is in place
            // before the Startup handler runs.
            Current.Resources.MergedDictionaries.Add(resourceDictionary);

            this.Startup += this.Application_Startup;
        }

        /// <summary>
        /// display splash window
        /// </summary>
        public SplashWindow Splash
        {
            get { return this.splash; }
            set { this.splash = value; }
        }

        /// <summary>
        /// Application Start Event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">start up event</param>
        void Application_Startup(object sender, StartupEventArgs e)
        {
            ScreenLib lib = new ScreenLib();
            // The splash is created and shown only when CheckCurrentProcess returns false.
            // Otherwise this handler leaves the splash field untouched.
            if (!lib.CheckCurrentProcess())
            {
                this.splash = new SplashWindow();
                this.splash.Show();
                Splash = this.splash;
            }
        }
    }
}
