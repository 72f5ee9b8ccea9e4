using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Xml.Linq;
using Peaks_LightColorApplication.ViewModel;
using Xunit;

namespace AppTests
{
    /// <summary>
    /// The program's start: the page App.xaml starts with is compiled where WPF looks for it.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// StartupUri is resolved against the application's root, so the program's .g.resources
        /// must hold its BAML under that name.
        /// </summary>
        [Fact]
        public void TheStartupPageIsInTheProgramsResources()
        {
            string appXaml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../../003_PeaksLightColorApplication/src/App.xaml");
            string startupUri = (string)XDocument.Load(appXaml).Root.Attribute("StartupUri");

            List<string> pages = new List<string>();
            using (Stream stream = typeof(MainWindowViewModel).Assembly.GetManifestResourceStream("Peaks_LightColorApplication.g.resources"))
            using (ResourceReader reader = new ResourceReader(stream))
            {
                foreach (DictionaryEntry entry in reader)
                {
                    pages.Add((string)entry.Key);
                }
            }

            Assert.Equal("MainWindow.xaml", startupUri);
            Assert.Contains(Path.ChangeExtension(startupUri, ".baml").ToLowerInvariant(), pages);
        }
    }
}
