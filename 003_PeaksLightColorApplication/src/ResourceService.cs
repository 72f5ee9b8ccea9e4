using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
namespace Peaks_LightColorApplication
{
        /// <summary>
        /// Provides an access to an application resources 
        /// in both Code and XAML
        /// </summary>
        public class ResourceService : INotifyPropertyChanged
        {
            // An exposed event
            public event PropertyChangedEventHandler PropertyChanged;

            #region Resources
            //
            // Compiled Resource Access
            //
            static readonly ResourceService current = new ResourceService();
            readonly Properties.Resources resources = new Properties.Resources();

            /// <summary>
            /// Gets the current ResourceService instance
            /// </summary>
            public static ResourceService Current
            {
                // All screens bind to this one instance, so one change notification refreshes them
                // all.
                get { return ResourceService.current; }
            }

            /// <summary>
            /// Gets the resources' instance
            /// </summary>
            public Properties.Resources Resources
            {
                // Bindings read their strings through this property, so raising "Resources" makes
                // every bound screen re-read them in the new culture.
                get { return resources; }
            }
            #endregion Resources

            /// <summary>
            /// Changes the current culture
            /// </summary>
            /// <param name="name">A culture name to set</param>
            public void ChangeCulture(string name)
            {
                // Get the culture by a culture name
                var newCulture = CultureInfo.GetCultureInfo(name);

                //Set current culture
                // Static locally compiled resource
                Properties.Resources.Culture = newCulture;
                // RESX file based resource
                RaisePropertyChanged("Resources");
            }


            /// <summary>
            /// ChangeCulture passes the name explicitly, because the caller name would be
            /// "ChangeCulture".
            /// </summary>
            protected virtual void RaisePropertyChanged([CallerMemberName]string propertyName = null)
            {
                // Copy the handler first so that a subscriber removed on another thread between
                // the null check and the call cannot cause a null invocation.
                var handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
